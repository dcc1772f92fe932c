/*
 * Request adding one PillboxJustificationDataContract to the base request fields.
 */
using Pharmacy.DataContract.Patient;
using Infrastructure.Common;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroPillboxJustificationRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public PillboxJustificationDataContract PillboxJustification { get; set; }
    }
}
