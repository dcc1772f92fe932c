/*
 * Wraps one phone entry from a task item payload for display in the patient portal history. It
 * exposes the localized phone type, the number stripped and then formatted, the extension, and
 * whether the entry is marked for deletion. Every value is recomputed from Phone on each read.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientPortalHistoryPhoneItemModel
    {
        public PatientPortalHistoryPhoneItemModel(TaskItemPayloadPhoneDataContract phone)
        {
            Phone = phone;
        }

        public TaskItemPayloadPhoneDataContract Phone { get; set; }

        public string PhoneType
        {
            get
            {
                return EnumHelper.GetLocalizedText(Phone.PhoneType);
            }
        }

        public string PhoneNumber
        {
            get
            {
                // The number passes through StripPhoneNumber before formatting, and the second
                // argument passed to the formatter is true.
                string phoneNumber = PhoneNumberHelper.StripPhoneNumber(Phone?.Phone);

                return PhoneNumberFormatter.GetFormattedPhoneNumber(phoneNumber, true);
            }
        }

        public string PhoneExtension
        {
            get
            {
                return Phone?.Extension;
            }
        }

        public bool IsDeleted
        {
            get
            {
                // A null Phone gives false, since a null action type never equals Delete.
                return Phone?.AdtPatPhoneActionType == PhoneActionType.Delete;
            }
        }
    }
}
