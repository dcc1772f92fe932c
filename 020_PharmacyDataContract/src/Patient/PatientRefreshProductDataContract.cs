/*
 * Carries the data needed to refresh a patient's products: a coverage flag, the primary and
 * secondary language, and the patient's PhnDataContract entries. It inherits its identifiers from
 * DataContractBase.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientRefreshProductDataContract : DataContractBase
    {
        [DataMember]
        public bool IsPatientCoveredRamq { get; set; }
        [DataMember]
        public EnumLanguage Language { get; set; }
        [DataMember]
        public SoftwareLanguage SecondaryLanguage { get; set; }
        [DataMember]
        public PhnDataContract[] PhnCollection { get; set; }
    }
}
