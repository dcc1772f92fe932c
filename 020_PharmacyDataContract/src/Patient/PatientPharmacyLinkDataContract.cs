using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Link between a patient (or caregiver) and the pharmacy. It carries the pairing and
    /// verification codes, their counters, the link status and expiry, and copies of the patient
    /// and caregiver names that the helpers use for display.
    /// </summary>
    [DataContract]
    public class PatientPharmacyLinkDataContract : DataContractBase
        , ICloneable
    {
        #region Properties

        /// <summary>
        /// Patient unique id
        /// </summary>
        [DataMember]
        public DataContractBase Patient { get; set; }

        /// <summary>
        /// Patient Last Name
        /// </summary>
        [DataMember]
        public string PatientLastName { get; set; }

        /// <summary>
        /// Patient First Name
        /// </summary>
        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Patient Type
        /// </summary>
        [DataMember]
        public PersonType? PatientType { get; set; }

        /// <summary>
        /// code to be published in an eMail or SMS to the Patient
        /// </summary>
        [DataMember]
        public string PairingCode { get; set; }

        /// <summary>
        /// Date and time that the pairing code is valid until.  The MyRx/Patient/CommitPairingCode takes this
        /// into account prior to updating the link to active status.  The UserAccount/PairingCodeEntered method, however, accepts
        /// the code to check regardless.
        /// </summary>
        [DataMember]
        public DateTime? PairingCodeExpiryDate { get; set; }

        /// <summary>
        /// Email address that pairing code was sent it.  May no longer match that of the Patient Record, in which case
        /// the code is no longer valid
        /// </summary>
        [DataMember]
        public string PairingCodeEmail { get; set; }
        /// <summary>
        /// Patient Pharmacy Link Guid
        /// </summary>
        [DataMember]
        public Guid? LinkGuid { get; set; }

        /// <summary>
        /// Read by IsActive, IsRegistered and IsRegisteredOrInReview, and shown through
        /// LinkStatusMessage.
        /// </summary>
        [DataMember]
        public LinkStatus LinkStatus { get; set; }

        [DataMember]
        public DateTime? LinkEstablishedDate { get; set; }

        /// <summary>
        /// Compared by date only against the UTC date in IsExpired. A null value means the link
        /// never expires.
        /// </summary>
        [DataMember]
        public DateTime? LinkExpiryDate { get; set; }

        [DataMember]
        public Guid? UserAccountGuid { get; set; }

        /// <summary>
        /// Reference, debug field when Guid created within user portal.  At such time when Patient had only phn and no lastname to flesh out
        /// a Patient Record, this value is saved as payload and flagged as <see cref="PatientPharmacyLinkSource"/>.AutoFromPatientPortalUser.
        /// </summary>
        [DataMember]
        public Guid? UserAccountDependentGuid { get; set; }

        /// <summary>
        /// Where this link request came from.
        /// </summary>
        [DataMember]
        public PatientPharmacyLinkSource LinkSource { get; set; }

        /// <summary>
        /// An integer stamp indicating how many times previously during the lifetime of this Link, 
        /// a registration with a non-unique PHN was initiated by the end-user.
        /// </summary>
        [DataMember]
        public int? RegistrationFailureCount { get; set; }


        /// <summary>
        /// Code to be sent by email or txt to the patient that may be entered in the portal to validate their email address
        /// </summary>
        [DataMember]
        public string VerificationCode { get; set; }

        /// <summary>
        /// For the purpose of anti-spamming (and cost controls) record the number of attempts to send verification code
        /// to the patient
        /// </summary>
        [DataMember]
        public int? VerificationAttemptCount { get; set; }

        /// <summary>
        /// In the likely instance that the patient mistypes the code, they should be allowed  to re-type it several times, 
        /// </summary>
        [DataMember]
        public int? VerificationCodeFailureCount { get; set; }


        /// <summary>
        /// Patient type, populated only when the pairing model is <see cref="PatientPharmacyLinkType.Caregiver"/>
        /// </summary>
        [DataMember]
        public DataContractBase CaregiverPatient { get; set; }

        /// <summary>
        /// Caregiver Last Name
        /// </summary>
        [DataMember]
        public string CaregiverPatientLastName { get; set; }

        /// <summary>
        /// Caregiver First Name
        /// </summary>
        [DataMember]
        public string CaregiverPatientFirstName { get; set; }

        /// <summary>
        /// Caregiver name used when CaregiverPatient is null; once CaregiverPatient is set,
        /// CaregiverFullName uses CaregiverPatientLastName and CaregiverPatientFirstName instead.
        /// </summary>
        [DataMember]
        public string CaregiverLastName { get; set; }

        [DataMember]
        public string CaregiverFirstName { get; set; }

        /// <summary>
        /// Determines if the <see cref="PatientPharmacyLinkDataContract"/> represents a caregiver, a self link, or a shared patient.
        /// </summary>
        [DataMember]
        public PatientPharmacyLinkType LinkType { get; set; }
        #endregion

        #region ICloneable

        /// <summary>
        /// Patient and CaregiverPatient are assigned by reference here, so the clone and the source
        /// share those objects. The payment card clone rebuilds its patient reference instead.
        /// </summary>
        public object Clone()
        {
            return new PatientPharmacyLinkDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                Patient = Patient,
                PatientLastName = PatientLastName,
                PatientFirstName = PatientFirstName,
                PatientType = PatientType,
                PairingCode = PairingCode,
                PairingCodeExpiryDate = PairingCodeExpiryDate,
                PairingCodeEmail = PairingCodeEmail,
                LinkGuid = LinkGuid,
                LinkStatus = LinkStatus,
                LinkEstablishedDate = LinkEstablishedDate,
                LinkExpiryDate = LinkExpiryDate,
                UserAccountGuid = UserAccountGuid,
                UserAccountDependentGuid = UserAccountDependentGuid,
                LinkSource = LinkSource,
                RegistrationFailureCount = RegistrationFailureCount,
                VerificationCode = VerificationCode,
                VerificationAttemptCount = VerificationAttemptCount,
                VerificationCodeFailureCount = VerificationCodeFailureCount,
                CaregiverPatient = CaregiverPatient,
                CaregiverPatientLastName = CaregiverPatientLastName,
                CaregiverPatientFirstName = CaregiverPatientFirstName,
                CaregiverLastName = CaregiverLastName,
                CaregiverFirstName = CaregiverFirstName,
                LinkType = LinkType
            };
        }

        #endregion
    }

    public static class PatientPharmacyLinkDataContractExtensions
    {
        /// <summary>
        /// If true, the <paramref name="patientPharmacyLink"/> is for the main account (parent or yourself), else it is for the dependent or caregiver.
        /// </summary>
        /// <param name="patientPharmacyLink"></param>
        /// <returns></returns>
        public static bool IsMainAccount(this PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            // Blank caregiver names count as empty here only when null or "". IsCaregiver tests
            // with IsNullOrWhiteSpace, so a whitespace-only caregiver name with no
            // CaregiverPatient makes both methods return false. A shared link source also makes
            // both false.
            return !patientPharmacyLink.LinkSource.IsSharedLink() &&
                   patientPharmacyLink.CaregiverPatient == null &&
                   string.IsNullOrEmpty(patientPharmacyLink.CaregiverFirstName) &&
                   string.IsNullOrEmpty(patientPharmacyLink.CaregiverLastName);
        }

        /// <summary>
        /// If true, the <paramref name="patientPharmacyLink"/> is for the dependent or caregiver, else its for a main account (parent or yourself).
        /// </summary>
        /// <param name="patientPharmacyLink"></param>
        /// <returns></returns>
        public static bool IsCaregiver(this PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            // Any one of CaregiverPatient, CaregiverFirstName or CaregiverLastName is enough,
            // unless the link source is shared.
            return !patientPharmacyLink.LinkSource.IsSharedLink()
                && (patientPharmacyLink.CaregiverPatient != null || !string.IsNullOrWhiteSpace(patientPharmacyLink.CaregiverFirstName) || !string.IsNullOrWhiteSpace(patientPharmacyLink.CaregiverLastName));
        }

        /// <summary>
        /// If true the pharmacy patient link is an external patient which user wants to share
        /// </summary>
        public static bool IsSharingToExternalPatient(this PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            return patientPharmacyLink.LinkType == PatientPharmacyLinkType.SharedTo;
        }

        /// <summary>
        /// If true, the <paramref name="patientPharmacyLink"/> is for an external user's dependent to use, else its used by the direct user of portal
        /// </summary>
        /// <param name="patientPharmacyLink"></param>
        /// <returns></returns>
        public static bool IsSharedExternalPatient(this PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            return patientPharmacyLink.LinkType == PatientPharmacyLinkType.SharedBy;
        }

        /// <summary>
        /// Returns null for a null link. The checks run in order: an expired pairing code wins over
        /// the deferred-invite case, and both win over the plain localized status text.
        /// </summary>
        public static string LinkStatusMessage(this PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            if (patientPharmacyLink == null)
            {
                return null;
            }

            // The expiry is compared with UtcNow, so PairingCodeExpiryDate must be stored in UTC.
            // A null expiry never counts as expired.
            if (patientPharmacyLink.PairingCodeExpiryDate != null
                && patientPharmacyLink.PairingCodeExpiryDate.Value < DateTime.UtcNow)
            {
                return Ressource.Patient.PatientPharmacyLinkDataContract.ExpiredCode;
            }

            // Special case for deferred link which the pairing code was sent but user hasn't yet pressed 'submit' button
            if (patientPharmacyLink.LinkSource == PatientPharmacyLinkSource.PairingCodeFromDependentInvite &&
                patientPharmacyLink.LinkStatus == LinkStatus.RegistrationPending)
            {

                return Ressource.Patient.PatientPharmacyLinkDataContract.DeferredPairingCodeSent;
            }

            return EnumHelper.GetLocalizedText(patientPharmacyLink.LinkStatus);
        }

        public static bool IsActive(this PatientPharmacyLinkDataContract patientPharmacyLink, bool validateExpiryDate)
        {
            // Counts AccountDeclinedByUser and RegistrationPending as active as well as approved
            // and in-review links. Any other status is inactive.
            var statuses = new List<LinkStatus>
            {
                LinkStatus.RegistrationApproved,
                LinkStatus.InReview,
                LinkStatus.AccountDeclinedByUser,
                LinkStatus.RegistrationPending
            };

            return ValidateStatus(patientPharmacyLink, statuses, validateExpiryDate);
        }

        public static bool IsRegistered(this PatientPharmacyLinkDataContract patientPharmacyLink, bool validateExpiryDate)
        {
            var statuses = new List<LinkStatus>
            {
                LinkStatus.RegistrationApproved
            };

            return ValidateStatus(patientPharmacyLink, statuses, validateExpiryDate);
        }

        public static bool IsRegisteredOrInReview(this PatientPharmacyLinkDataContract patientPharmacyLink, bool validateExpiryDate)
        {
            var statuses = new List<LinkStatus>
            {
                LinkStatus.RegistrationApproved,
                LinkStatus.InReview
            };

            return ValidateStatus(patientPharmacyLink, statuses, validateExpiryDate);
        }

        /// <summary>
        /// A null link is never valid. The expiry is only checked when validateExpiryDate is true,
        /// so passing false accepts an expired link whose status is in the list.
        /// </summary>
        private static bool ValidateStatus(PatientPharmacyLinkDataContract patientPharmacyLink, List<LinkStatus> statuses, bool validateExpiryDate)
        {
            if (patientPharmacyLink == null)
            {
                return false;
            }

            return statuses.Contains(patientPharmacyLink.LinkStatus) && !(validateExpiryDate && patientPharmacyLink.IsExpired());
        }

        /// <summary>
        /// The link is expired when its expiry date (UTC) is today or earlier.
        /// </summary>
        public static bool IsExpired(this PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            // This dereferences the link without a null check, so the caller must pass a non-null
            // link; ValidateStatus checks for null before calling it. A link expiring on the
            // current UTC day already counts as expired.
            if (patientPharmacyLink.LinkExpiryDate != null)
            {
                return patientPharmacyLink.LinkExpiryDate.Value.Date <= DateTime.UtcNow.Date;
            }

            return false;
        }

        /// <summary>
        /// Fill only when not null
        /// </summary>
        public static void FillPatientInfos(this PatientPharmacyLinkDataContract patientPharmacyLink, PatientDataContract patient)
        {
            if (patientPharmacyLink == null)
            {
                return;
            }

            // A null patient clears all four fields rather than leaving the old values in place.
            patientPharmacyLink.Patient = patient?.ToDataContractBase();
            patientPharmacyLink.PatientLastName = patient?.LastName;
            patientPharmacyLink.PatientFirstName = patient?.FirstName;
            patientPharmacyLink.PatientType = patient?.Type;
        }

        public static void FillCaregiverPatientInfos(this PatientPharmacyLinkDataContract patientPharmacyLink, PatientDataContract caregiverPatient)
        {
            if (patientPharmacyLink == null)
            {
                return;
            }

            // A null caregiverPatient clears these fields. CaregiverLastName and
            // CaregiverFirstName are left untouched.
            patientPharmacyLink.CaregiverPatient = caregiverPatient?.ToDataContractBase();
            patientPharmacyLink.CaregiverPatientLastName = caregiverPatient?.LastName;
            patientPharmacyLink.CaregiverPatientFirstName = caregiverPatient?.FirstName;
        }

        /// <summary>
        /// The formatter takes the last name first, even though it produces "first last".
        /// </summary>
        public static string PatientFullName(this PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            return 
                patientPharmacyLink == null ? 
                    null : FullNameFormatter.GetFormattedFirstNameSpaceLastName(patientPharmacyLink.PatientLastName, patientPharmacyLink.PatientFirstName);
        }

        public static string CaregiverFullName(this PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            if (patientPharmacyLink == null)
            {
                return null;
            }

            // Once CaregiverPatient is set, its name copies are used even if they are null, and
            // the free-text caregiver names are then ignored.
            var lastName = patientPharmacyLink.CaregiverPatient != null ? patientPharmacyLink.CaregiverPatientLastName : patientPharmacyLink.CaregiverLastName;
            var firstName = patientPharmacyLink.CaregiverPatient != null ? patientPharmacyLink.CaregiverPatientFirstName : patientPharmacyLink.CaregiverFirstName;

            return FullNameFormatter.GetFormattedFirstNameSpaceLastName(lastName, firstName);
        }
    }
}
