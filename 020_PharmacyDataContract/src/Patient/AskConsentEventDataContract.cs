/*
 * Carries a patient's unique identifier with four flags telling which consents to ask for:
 * privacy, third-party disclosure, disclosure to a relative and remote service.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class AskConsentEventDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public bool AskConsentToPrivacy { get; set; }

        [DataMember]
        public bool AskDisclosureConsentToThirdParty { get; set; }

        [DataMember]
        public bool AskDisclosureConsentToRelative { get; set; }

        [DataMember]
        public bool AskConsentToRemoteService { get; set; }
    }
}
