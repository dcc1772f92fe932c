using System;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// One row of the phone comparison: the patient's stored phone beside the change a task
    /// requests for it; either side may be null.
    /// </summary>
    public class PatientFilePhoneItemViewModel
    {
        private bool _isChecked;

        public UpdatePatientFilePhonesViewModel ParentViewModel { get; set; }
        public ContactInfoDataContract LocalPhone { get; set; }
        public TaskItemPayloadPhoneDataContract RequestedChangesPhone { get; set; }

        public Guid? LocalPhoneUniqueId
        {
            get { return LocalPhone?.UniqueId; }
        }

        public TypePhoneContactInfo PhoneType
        {
            // The stored phone's type wins; the requested type is used only when there is no
            // stored entry, and Unknown when neither exists.
            get { return LocalPhone?.Entry == null ? RequestedChangesPhone?.PhoneType ?? TypePhoneContactInfo.None : LocalPhone.Entry.TypePhone; }
        }

        public string PhoneTypeText
        {
            get { return Infrastructure.DataContract.Helper.EnumHelper.GetLocalizedText(PhoneType); }
        }

        public string LocalPhoneNumber
        {
            get { return PhoneNumberFormatter.GetFormattedPhoneNumber(LocalPhone?.Entry?.TypeValue); }
        }

        public string LocalPhoneExtension
        {
            get { return LocalPhone?.Entry?.PhoneExtension; }
        }

        public PhoneActionType PhoneActionType
        {
            // Rows without a requested change report Nothing, so a row with no request reads as
            // unchanged.
            get { return RequestedChangesPhone?.AdtPatPhoneActionType ?? PhoneActionType.Unknown; }
        }

        public string RequestedChangesPhoneNumber
        {
            get
            {
                // With no request the right column repeats the stored number, so unchanged rows
                // show the same value twice; a Delete shows the localized "deleted" text instead
                // of a number.
                return RequestedChangesPhone == null
                    ? LocalPhoneNumber
                    : PhoneActionType != PhoneActionType.Delete
                        ? PhoneNumberFormatter.GetFormattedPhoneNumber(PhoneNumberHelper.StripPhoneNumber(RequestedChangesPhone.Phone))
                        : Resources.PatientFilePhoneItemViewModel.Deleted;
            }
        }

        public string RequestedChangesPhoneExtension
        {
            get
            {
                // The requested extension is shown only for an Add; other requested actions show
                // an empty extension, and rows without a request repeat the stored one.
                return RequestedChangesPhone == null
                    ? LocalPhoneExtension
                    : PhoneActionType != PhoneActionType.Add
                        ? string.Empty
                        : RequestedChangesPhone.Extension;
            }
        }

        public bool HasRequestedChanges
        {
            get { return RequestedChangesPhone != null; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            // Every change notifies the parent, even when the value is unchanged, so it can
            // recompute its apply-all state.
            set
            {
                _isChecked = value;
                ParentViewModel?.RaiseApplyAllRequestedChanges();
            }
        }
    }
}
