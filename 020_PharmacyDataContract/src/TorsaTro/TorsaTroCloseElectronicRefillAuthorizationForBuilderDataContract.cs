/*
 * Builder request that names one ERar by ErarOid and adds a Comment, on top of CurrentUser and the
 * inherited connection fields.
 */
using System.Runtime.Serialization;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroCloseElectronicRefillAuthorizationForBuilderDataContract : TorsaTroBaseElectronicRefillAuthorizationForBuilderDataContract
    {
        [DataMember]
        public string ErarOid { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
