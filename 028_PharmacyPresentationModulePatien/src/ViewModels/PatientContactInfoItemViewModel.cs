using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// One phone row of the demographic contact info: the phone type, number, extension and
    /// comment of one contact info entry. The last row of the list is a blank new one.
    /// </summary>
    public class PatientContactInfoItemViewModel : NotificationObject
    {
        #region Fields

        private bool _isNewOne;

        #endregion

        #region Constructor

        public PatientContactInfoItemViewModel(ContactInfoDataContract contactInfo, bool isNewOne)
        {
            ContactInfo = contactInfo ?? new ContactInfoDataContract();
            if (ContactInfo.Entry == null)
            {
                ContactInfo.Entry = new ContactInfoEntryDataContract { Category = CategoryContactInfo.Phone };
            }

            _isNewOne = isNewOne;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The contact info entry the row edits.
        /// </summary>
        public ContactInfoDataContract ContactInfo { get; }

        /// <summary>
        /// True for the blank row at the end of the list, until a number is typed in it.
        /// </summary>
        public bool IsNewOne
        {
            get => _isNewOne;
            set
            {
                if (_isNewOne == value)
                {
                    return;
                }

                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
            }
        }

        public TypePhoneContactInfo PhoneType
        {
            get => ContactInfo.Entry.TypePhone;
            set
            {
                ContactInfo.Entry.TypePhone = value;
                RaisePropertyChanged(() => PhoneType);
                RaisePropertyChanged(() => PhoneTypeText);
            }
        }

        public string PhoneTypeText => EnumHelper.GetLocalizedText(PhoneType);

        /// <summary>
        /// The phone types the row's type list offers.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<TypePhoneContactInfo>> PhoneTypeList { get; } = EnumViewModel<TypePhoneContactInfo>.GetItems();

        public string PhoneNumber
        {
            get => ContactInfo.Entry.TypeValue;
            set
            {
                ContactInfo.Entry.TypeValue = value;
                RaisePropertyChanged(() => PhoneNumber);
                RaisePropertyChanged(() => HasPhoneNumber);
            }
        }

        public bool HasPhoneNumber => !string.IsNullOrWhiteSpace(PhoneNumber);

        public string PhoneExtension
        {
            get => ContactInfo.Entry.PhoneExtension;
            set
            {
                ContactInfo.Entry.PhoneExtension = value;
                RaisePropertyChanged(() => PhoneExtension);
            }
        }

        public string Comment
        {
            get => ContactInfo.Entry.Comment;
            set
            {
                ContactInfo.Entry.Comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        #endregion
    }
}
