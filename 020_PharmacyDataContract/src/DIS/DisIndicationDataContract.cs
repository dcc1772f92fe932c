/*
 * Extends the prescription indication contract with the codeset for the indication, sent as an
 * extra data member.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisIndicationDataContract : PrescriptionIndicationDataContract
    {
        [DataMember]
        public CodesetDataContract IndicationCodeset { get; set; }
    }
}
