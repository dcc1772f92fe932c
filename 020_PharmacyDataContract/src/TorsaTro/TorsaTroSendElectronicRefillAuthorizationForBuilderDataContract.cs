/*
 * Builder request that names one ERar by ErarOid, with CurrentUser and the shared connection
 * fields inherited.
 */
using System.Runtime.Serialization;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSendElectronicRefillAuthorizationForBuilderDataContract : TorsaTroBaseElectronicRefillAuthorizationForBuilderDataContract
    {       
        [DataMember]
        public string ErarOid { get; set; }
    }
}
