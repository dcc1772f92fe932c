/*
 * Wraps one patient-pharmacy link contract for display. It turns the link's type, status, source
 * and expiry into a display name, a status suffix in parentheses, tooltips and visibility flags.
 * The contract is fixed at construction. The LinkStatus setter writes through to it and raises
 * change notices for the text that depends on it, and UpdateLinkMessageStatus lets callers refresh
 * the status text after other changes. Only the two message properties and the two unique-id
 * properties handle a null link; the other getters need a non-null one.
 */
using System;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel.Resources;
using PatientPharmacyLinkResource = Pharmacy.DataContract.Ressource.Patient.PatientPharmacyLinkDataContract;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Formatter;
using System.Globalization;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.ViewModel
{
    public class PatientPharmacyLinkItemViewModel : CompositeViewModel
    {
        /// <summary>
        /// When true, this overrides every other status text. Setting it raises no notice, so call
        /// UpdateLinkMessageStatus afterwards.
        /// </summary>
        public bool ExpiredLinkCleared { get; set; }

        public PatientPharmacyLinkItemViewModel(PatientPharmacyLinkDataContract patientPharmacyLinkDataContract)
        {
            PatientPharmacyLink = patientPharmacyLinkDataContract;
        }
        public string PatientPharmacyLinkDisplayMessageLink
        {
            get
            {
                if (PatientPharmacyLink == null)
                    return "Invalid PatientPharmacyLink == null";
                // Patient-direction links show the patient's name and caregiver-direction links
                // show the caregiver's name; any other type falls through to the fallback text.
                if (PatientPharmacyLink.LinkType == PatientPharmacyLinkType.PharmacyToPatient || PatientPharmacyLink.LinkType == PatientPharmacyLinkType.PatientToPharmacy)
                    return PatientPharmacyLink.PatientFullName();
                if (PatientPharmacyLink.LinkType == PatientPharmacyLinkType.PharmacyToCaregiver || PatientPharmacyLink.LinkType == PatientPharmacyLinkType.CaregiverToPharmacy)
                    return PatientPharmacyLink.CaregiverFullName();
                return "PatientPharmacyLinkType not supported or not loaded correctly";
            }
        }

        public string PatientPharmacyLinkStatusMessage
        {
            get
            {
                if (PatientPharmacyLink == null)
                    return "Invalid PatientPharmacyLink == null";
                // Checks run in this order: cleared flag, shared source (empty suffix), expired
                // pairing code, expired link, then the plain localized status, and the first match
                // wins.
                if (ExpiredLinkCleared)
                {
                    return " (" + PatientPharmacyLinkResource.ExpiredLinkCleared + ")";
                }
                else
                {
                    // Shared links show no status suffix at all, not even an expiry.
                    if (PatientPharmacyLink.LinkSource.IsSharedLink())
                        return "";
                    if (PatientPharmacyLink.LinkStatus == LinkStatus.RegistrationPending)
                    {
                        if (PatientPharmacyLink.PairingCodeExpiryDate.HasValue)
                        {
                            // Compared against UTC now, so the stored expiry must be in UTC for
                            // the result to be right. For example, a pending registration whose
                            // code expired an hour ago shows the expired-code text even if the
                            // link is also expired.
                            if (PatientPharmacyLink.PairingCodeExpiryDate < DateTime.UtcNow)
                                return " (" + PatientPharmacyLinkResource.ExpiredCode + ")";
                        }
                    }
                    if (PatientPharmacyLink.IsExpired())
                        return " (" + string.Format(PatientPharmacyLinkResource.ExpiredLink, DateTimeFormatter.GetLocalizedDate(PatientPharmacyLink.LinkExpiryDate.Value, CultureInfo.CurrentUICulture)) + ")";
                    return " (" + PatientPharmacyLink.LinkStatus.GetLocalizedText() + ")";
                }
            }
        }

        public PatientPharmacyLinkDataContract PatientPharmacyLink { get; }

        public bool IsPatientHyperlinkAvailable
        {
            get
            {
                var linkType = PatientPharmacyLink.LinkType;
                // For caregiver types, the link is available only when a caregiver patient is
                // present and has a value.
                bool isCaregiverPatientHyperlinkAvailable = (linkType == PatientPharmacyLinkType.PharmacyToCaregiver ||
                                                             linkType == PatientPharmacyLinkType.CaregiverToPharmacy)
                                                            && PatientPharmacyLink.CaregiverPatient != null &&
                                                            PatientPharmacyLink.CaregiverPatient.HasValue;

                // Because && binds tighter than ||, this is true for any non-caregiver type. For
                // example, PharmacyToPatient is always true, while CaregiverToPharmacy with a null
                // caregiver patient is false.
                return linkType != PatientPharmacyLinkType.PharmacyToCaregiver &&
                       linkType != PatientPharmacyLinkType.CaregiverToPharmacy ||
                       isCaregiverPatientHyperlinkAvailable;
            }
        }

        public Guid? PatientUniqueId
        {
            get { return PatientPharmacyLink?.Patient?.UniqueId; }
        }

        public Guid? CaregiverUniqueId
        {
            get { return PatientPharmacyLink?.CaregiverPatient?.UniqueId; }
        }

        public string DeleteMessageTooltip
        {
            get
            {
                // The sharing-to check wins over the shared-profile check; every other link gets
                // the caregiver tooltip.
                if (PatientPharmacyLink.IsSharingToExternalPatient())
                {
                    return PharmacyLinkModel.Button_DeletePharmacyLinkSharingToProfile_ToolTip;
                }

                if (PatientPharmacyLink.IsSharedExternalPatient())
                {
                    return PharmacyLinkModel.Button_DeletePharmacyLinkSharedProfile_ToolTip;
                }
                return PharmacyLinkModel.Button_DeletePharmacyLinkCaregiver_ToolTip;
            }
        }

        /// <summary>
        /// Indicates whether the link is expired and displayed in blue font color
        /// </summary>
        public bool IsPatientPortalRemoveExpirationVisible
        {
            get
            {
                // Only PharmacyToCaregiver links qualify; an expired CaregiverToPharmacy link
                // returns false.
                if (PatientPharmacyLink.LinkType == PatientPharmacyLinkType.PharmacyToCaregiver && PatientPharmacyLink.IsExpired())
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsRegistered
        {
            get { return PatientPharmacyLink.LinkStatus == LinkStatus.Registered; }
        }

        public string RemoveLinkExpirationTooltip
        {
            get
            {
                // Returns an empty string whenever the remove-expiration action does not apply.
                if (IsPatientPortalRemoveExpirationVisible)
                {
                    return PharmacyLinkModel.Button_RemovedLinkExpiration_ToolTip;
                }
                return string.Empty;
            }
        }


        public LinkStatus LinkStatus
        {
            get => PatientPharmacyLink.LinkStatus;
            // Writes straight into the wrapped contract, then notifies the three bound properties
            // whose values depend on the link.
            set
            {
                PatientPharmacyLink.LinkStatus = value;
                RaisePropertyChanged(() => PatientPharmacyLinkStatusMessage);
                RaisePropertyChanged(() => PatientPharmacyLinkDisplayMessageLink);
                RaisePropertyChanged(() => IsPatientHyperlinkAvailable);
            }
        }

        public void UpdateLinkMessageStatus()
        {
            // Only the status text is refreshed here.
            RaisePropertyChanged(() => PatientPharmacyLinkStatusMessage);
        }
    }
}
