/*
 * Answers a consent request for one patient, identified by unique id, with flags for the same four
 * consent kinds: privacy, third-party disclosure, disclosure to a relative and remote service.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class AskConsentEventResponseDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Flags come in groups of three per consent kind, in the order Create, Create...Value and
        /// Print...Value, and the later groups repeat this pattern.
        /// </summary>
        [DataMember]
        public bool CreateConsentToPrivacy { get; set; }

        [DataMember]
        public bool CreateConsentToPrivacyValue { get; set; }

        [DataMember]
        public bool PrintConsentToPrivacyValue { get; set; }

        [DataMember]
        public bool CreateDisclosureConsentToThirdParty { get; set; }

        [DataMember]
        public bool CreateDisclosureConsentToThirdPartyValue { get; set; }

        [DataMember]
        public bool PrintConsentToThirdPartyValue { get; set; }

        [DataMember]
        public bool CreateDisclosureConsentToRelative { get; set; }

        [DataMember]
        public bool CreateDisclosureConsentToRelativeValue { get; set; }

        [DataMember]
        public bool PrintConsentToRelativeValue { get; set; }

        [DataMember]
        public bool CreateConsentToRemoteService { get; set; }

        [DataMember]
        public bool CreateConsentToRemoteServiceValue { get; set; }

        [DataMember]
        public bool PrintConsentToRemoteServiceValue { get; set; }
    }
}
