/*
 * Holds a user's DIS session state and the contracts for issues reported on a request.
 * DisCredential gathers login name and password, role, tokens, cookies, certificate data, patient
 * consents and the workstations tied to the credential. Its UserToken setter keeps
 * LastLoginRetryTime in step with the token. DisIssueManagementDataContract describes one issue
 * with its flags and the prescriptions, dispenses, observations and managed issues behind it.
 * DisServiceLocation gives a facility's address.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.DIS
{
    [DataContract]
    public class DisCredential : DataContractBase
    {
        #region Properties

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string UserPassword { get; set; }

        [DataMember]
        public PharmacyNetworkRole UserRole { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so under the class's DataContract it is left out of
        /// serialization and lives only in memory.
        /// </summary>
        public DisResponseStatus CredentialtStatus { get; set; }

        [DataMember]
        public DateTime UserPasswordExpirationDate { get; set; }

        [DataMember]
        public string SessionId { get; set; }

        [DataMember]
        public string StageProcess { get; set; }

        /// <summary>
        /// Backing field for UserToken. Because it is marked DataMember alongside the public
        /// property, the token is serialized under both member names.
        /// </summary>
        [DataMember]
        private String _userToken;

        [DataMember]
        public String UserToken
        {
            get => _userToken;
            set
            {
                _userToken = value;
                // Setting a null or empty token stamps LastLoginRetryTime with UtcNow only if it
                // was unset, keeping any earlier retry time; setting a non-empty token resets it
                // to null. For example, with a retry time of 09:00, setting "" keeps 09:00, and
                // setting "abc" clears it.
                LastLoginRetryTime = string.IsNullOrEmpty(_userToken) ? LastLoginRetryTime ?? DateTime.UtcNow : (DateTime?)null;
            }
        }

        [DataMember]
        public DateTime? UserTokenTime { get; set; }

        /// <summary>
        /// Most recent Login retry time
        /// </summary>
        [DataMember]
        public DateTime? LastLoginRetryTime { get; set; }

        [DataMember]
        public string NetcareUserId { get; set; }

        [DataMember]
        public string NetcarePasscode { get; set; }

        [DataMember]
        public string NetcareCookie { get; set; }

        [DataMember]
        public DateTime? NetcareCookieTime { get; set; }


        /// <summary>
        /// XmlIgnore hides the certificate from XmlSerializer, and without DataMember it is also
        /// outside the data contract, so only CertificateInformation is serialized with the
        /// credential.
        /// </summary>
        [XmlIgnore]
        public X509Certificate2 PharmacyCertificate { get; set; }

        [DataMember]
        public CertificateInfo CertificateInformation { get; set; }

        /// <summary>
        /// Consent records kept with the credential. Each one answers its own validity and
        /// refusal-expiry checks.
        /// </summary>
        [DataMember]
        public List<DisConsentDirectiveDataContract> PatientConsentList { get; set; }

        /// <summary>
        /// Workstation unique ids tied to this credential. The list may be null, and both
        /// IsWorkstationActive and HasActiveWorkstations treat null as empty.
        /// </summary>
        [DataMember]
        public List<Guid> Workstations { get; set; }

        #endregion


        #region Public Methods

        /// <summary>
        /// Checks if the specified workstation (Specified via the UniqueId) is active within the Credential
        /// </summary>
        /// <param name="workstationUid">The unique id of the workstation to check</param>
        /// <returns>Returns true if the workstation exists in the dis credential</returns>
        public bool IsWorkstationActive(Guid workstationUid)
        {
            // The null-conditional call yields null when Workstations is null, and comparing that
            // with true gives false, so a missing list means no workstation is active.
            return Workstations?.Contains(workstationUid) == true;
        }

        #endregion

        /// <summary>
        /// False for a null list and for an empty one.
        /// </summary>
        public bool HasActiveWorkstations => Workstations != null && Workstations.Count > 0;

        /// <summary>
        /// Name and password must both be non-null and non-empty; values made only of whitespace
        /// still pass.
        /// </summary>
        public bool HasValidUserCredentials => !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(UserPassword);

    }

    #region Namespaces

    #endregion

    #region Workstation DataContracts


    /// <summary>
    /// One issue on a prescription service, with codes and localized texts, display and handling
    /// flags, a sort key and the records that caused it.
    /// </summary>
    [DataContract]
    public class DisIssueManagementDataContract : DataContractBase
    {
        #region Properties

        [DataMember]
        public Guid IssueId { get; set; }

        [DataMember]
        public Guid PrescriptionServiceReferenceId { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public Common.StringDataContract CodeLocalizedText { get; set; }

        [DataMember]
        public string Priority { get; set; }

        [DataMember]
        public Common.StringDataContract PriorityLocalizedText { get; set; }

        [DataMember]
        public string Severity { get; set; }

        [DataMember]
        public Common.StringDataContract SeverityLocalizedText { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool FlagNotDisplay { get; set; }

        [DataMember]
        public bool FlagExcludeDis { get; set; }

        [DataMember]
        public bool FlagAlreadyPerformed { get; set; }

        [DataMember]
        public bool FlagInProgress { get; set; }

        [DataMember]
        public bool FlagRefineQuery { get; set; }

        [DataMember]
        public bool StorageIntent { get; set; }

        [DataMember]
        public bool ManagementRequired { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public int Sort { get; set; }

        [DataMember]
        public bool IsMitigated { get; set; }

        [DataMember]
        public DisCausedPrescription[] Prescriptions { get; set; }

        [DataMember]
        public DisCausedDispense[] Dispenses { get; set; }

        [DataMember]
        public DisCausedObservations Observation { get; set; }

        [DataMember]
        public DisCausedObservations[] Measurables { get; set; }

        [DataMember]
        public DisManagedIssue[] MitigatedIssues { get; set; }

        [DataMember]
        public DisDrugDocument Monograph { get; set; }

        #endregion

        /// <summary>
        /// Ids, flags, strings and Sort are copied, and the three localized text members are shared
        /// by reference. The arrays are copied with Array.Clone, which makes new arrays holding the
        /// same element objects, so editing an element through the copy also changes the source.
        /// Observation and Monograph are copied through their own Clone.
        /// </summary>
        public object Clone()
        {
            return new DisIssueManagementDataContract()
            {
                IssueId = this.IssueId,
                PrescriptionServiceReferenceId = this.PrescriptionServiceReferenceId,
                Code = this.Code,
                CodeLocalizedText = this.CodeLocalizedText,
                Priority = this.Priority,
                PriorityLocalizedText = this.PriorityLocalizedText,
                Severity = this.Severity,
                SeverityLocalizedText = this.SeverityLocalizedText,
                Description = this.Description,
                FlagNotDisplay = this.FlagNotDisplay,
                FlagExcludeDis = this.FlagExcludeDis,
                FlagAlreadyPerformed = this.FlagAlreadyPerformed,
                FlagInProgress = this.FlagInProgress,
                FlagRefineQuery = this.FlagRefineQuery,
                StorageIntent = this.StorageIntent,
                ManagementRequired = this.ManagementRequired,
                Reason = this.Reason,
                Sort = this.Sort,
                IsMitigated = this.IsMitigated,
                Prescriptions = this.Prescriptions != null ? Prescriptions.Clone() as DisCausedPrescription[] : null,
                Dispenses = this.Dispenses != null ? Dispenses.Clone() as DisCausedDispense[] : null,
                Observation = this.Observation != null ? Observation.Clone() as DisCausedObservations : null,
                Measurables = this.Measurables != null ? Measurables.Clone() as DisCausedObservations[] : null,
                MitigatedIssues = this.MitigatedIssues != null ? MitigatedIssues.Clone() as DisManagedIssue[] : null,
                Monograph = this.Monograph != null ? Monograph.Clone() as DisDrugDocument : null
            };
        }
    }

    /// <summary>
    /// A management action recorded against an issue: its type code, creation time, provider and
    /// note texts.
    /// </summary>
    [DataContract]
    public class DisManagedIssue
    {
        #region Properties

        [DataMember]
        public Infrastructure.DataContract.CDM.CodesetDataContract ManagementType { get; set; }

        [DataMember]
        public DateTime? Creation { get; set; }

        [DataMember]
        public DisHealthProfessionalDataContract Provider { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public string OriginalText { get; set; }

        #endregion

        /// <summary>
        /// Returns a new instance that carries only ManagementType, Note and OriginalText. Creation
        /// and Provider are null in the copy, and ManagementType is the same codeset object rather
        /// than a clone.
        /// </summary>
        public DisManagedIssue Copy()
        {
            return new DisManagedIssue()
            {
                ManagementType = this.ManagementType,
                Note = this.Note,
                OriginalText = this.OriginalText
            };
        }
    }

    /// <summary>
    /// Facility address record, used as DisCausedDispense.Facility.
    /// </summary>
    [DataContract]
    public class DisServiceLocation
    {
        #region Properties

        [DataMember]
        public string FacilityId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Postalcode { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Province { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string TelComm { get; set; }

        #endregion
    }
    #endregion

}
