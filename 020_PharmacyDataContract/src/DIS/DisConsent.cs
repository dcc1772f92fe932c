/*
 * Serializable pair of a patient keyword and a consent override reason, built on DataContractBase
 * and sent as two data members.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisConsent : DataContractBase
    {
        [DataMember]
        public string PatientKeyword { get; set; }

        [DataMember]
        public ConsentOverrideReason OverrideReason { get; set; }
    }
}
