using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The parts of the consult patient stash to update
    /// </summary>
    [DataContract]
    public class ConsultPatientUpdateStashPartialDataContract
    {
        /// <summary>
        /// Update the task items
        /// </summary>
        [DataMember]
        public bool UpdateTaskItems { get; set; }

        /// <summary>
        /// Update the pharmacy link profiles
        /// </summary>
        [DataMember]
        public bool UpdatePharmacyLinkProfiles { get; set; }

        /// <summary>
        /// Update the patient pre-authorized refills
        /// </summary>
        [DataMember]
        public bool UpdatePatientPreAuthorizedRefills { get; set; }

        /// <summary>
        /// Update the consents
        /// </summary>
        [DataMember]
        public bool UpdateConsents { get; set; }

        /// <summary>
        /// Update the auto refill preferences
        /// </summary>
        [DataMember]
        public bool UpdateAutoRefillPreferences { get; set; }
    }
}
