/*
 * Carries one credential step between tiers: the stage, the user and patient identity, certificate
 * details, retry and cancel flags, and the last DIS response.
 */
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using System;
using System.Security.Cryptography.X509Certificates;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisCredentialContextDataContract : DataContractBase
    {
        [DataMember]
        public DisResponse DisResponse { get; set; }

        [DataMember]
        public DisAuthenticationStage Stage { get; set; }

        [DataMember]
        public Guid UserUid { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string PatientExternalId { get; set; }

        [DataMember]
        public bool UserCancelled { get; set; }

        [DataMember]
        public bool RetryLogin { get; set; }

        [DataMember]
        public string CertificateSerialNumber { get; set; }

        [DataMember]
        public string DisCertificateCredentialRequestName { get; set; }

        /// <summary>
        /// True only when DisResponse and its Issues are both non-null and Issues holds at least
        /// one item, so a missing response gives false rather than an exception. It is not a data
        /// member, so it is left out of serialization and evaluated wherever the object is read.
        /// </summary>
        public bool HasIssues
        {
            get => DisResponse != null && DisResponse.Issues != null && DisResponse.Issues.Any();
        }
    }
}
