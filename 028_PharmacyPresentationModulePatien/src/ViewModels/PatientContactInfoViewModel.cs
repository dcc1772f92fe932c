using System;
using System.Linq;
using Infrastructure.Workflow.Client.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// The contact info of the demographic panel: one row per phone, ended by a blank row where a
    /// new number is typed, and the e-mail with its notification consent.
    /// </summary>
    public class PatientContactInfoViewModel : NotificationObject, IPatientContactInfoViewModel
    {
        #region Fields

        private ContactInfoDataContract _emailContactInfo;
        private bool _isPhoneNumberFocused;
        private bool _isPhoneTypeFocused;
        private bool _isRequiredFieldVisible;
        private bool _loading;
        private ViewState _viewState;

        #endregion

        #region Constructor

        public PatientContactInfoViewModel()
        {
            ContactInfoCollection = new ObservableConcurrentCollection<PatientContactInfoItemViewModel>();
            ClearContactInfo();
        }

        #endregion

        #region Properties

        public IPatientDetailDemographicViewModel PatientDetailDemographicViewModel { get; set; }

        /// <summary>
        /// Called on each edit of the contact info (the demographic panel raises its dirty flag).
        /// </summary>
        internal Action ContactInfoChanged { get; set; }

        public ObservableConcurrentCollection<PatientContactInfoItemViewModel> ContactInfoCollection { get; }

        public string Email
        {
            get => _emailContactInfo?.Entry?.TypeValue;
            set
            {
                if (string.IsNullOrWhiteSpace(value) && _emailContactInfo == null)
                {
                    return;
                }

                GetOrCreateEmailContactInfo().Entry.TypeValue = value;
                RaisePropertyChanged(() => Email);
                OnContactInfoChanged();
            }
        }

        public bool IsEmailConsentReceived
        {
            get => _emailContactInfo?.Entry != null && _emailContactInfo.Entry.HasReceivedNotificationConsent;
            set
            {
                var entry = GetOrCreateEmailContactInfo().Entry;
                entry.HasReceivedNotificationConsent = value;
                if (value && !entry.NotificationRegistrationDate.HasValue)
                {
                    entry.NotificationRegistrationDate = DateTime.UtcNow;
                }

                RaisePropertyChanged(() => IsEmailConsentReceived);
                OnContactInfoChanged();
            }
        }

        public DateTime? EmailNotificationUnsubscribeDate => _emailContactInfo?.Entry?.NotificationUnsubscribeDate;

        public bool IsPhoneNumberFocused
        {
            get => _isPhoneNumberFocused;
            set
            {
                _isPhoneNumberFocused = value;
                RaisePropertyChanged(() => IsPhoneNumberFocused);
            }
        }

        public bool IsPhoneTypeFocused
        {
            get => _isPhoneTypeFocused;
            set
            {
                _isPhoneTypeFocused = value;
                RaisePropertyChanged(() => IsPhoneTypeFocused);
            }
        }

        /// <summary>
        /// A contact number is required (for instance by the TorsaTro enrollment).
        /// </summary>
        public bool IsRequiredFieldVisible => _isRequiredFieldVisible;

        public bool IsReadOnly => _viewState == ViewState.Read || _viewState == ViewState.Idle;

        #endregion

        #region Methods

        public void SetPatientContactInfoData(ContactInfoDataContract[] patientContactInfosDataContract)
        {
            _loading = true;
            ContactInfoCollection.Clear();
            _emailContactInfo = null;

            if (patientContactInfosDataContract != null)
            {
                foreach (var contactInfo in patientContactInfosDataContract.Where(c => c?.Entry != null).OrderBy(c => c.Priority))
                {
                    if (contactInfo.Entry.Category == CategoryContactInfo.Email)
                    {
                        // Only the first e-mail is edited here; the others stay on the patient.
                        if (_emailContactInfo == null)
                        {
                            _emailContactInfo = (ContactInfoDataContract)contactInfo.Clone();
                        }
                    }
                    else if (contactInfo.Entry.Category == CategoryContactInfo.Phone)
                    {
                        ContactInfoCollection.Add(new PatientContactInfoItemViewModel((ContactInfoDataContract)contactInfo.Clone(), false));
                    }
                }
            }

            ContactInfoCollection.Add(new PatientContactInfoItemViewModel(null, true));
            RefreshView(true);
            _loading = false;
        }

        /// <summary>
        /// The phones and the e-mail as edited, in their display order.
        /// </summary>
        public ContactInfoDataContract[] GetPatientContactInfoData()
        {
            var contactInfos = ContactInfoCollection.Where(c => !c.IsNewOne && c.HasPhoneNumber).Select(c => c.ContactInfo).ToList();
            for (var index = 0; index < contactInfos.Count; index++)
            {
                contactInfos[index].Priority = (byte)index;
            }

            if (_emailContactInfo != null && !string.IsNullOrWhiteSpace(_emailContactInfo.Entry.TypeValue))
            {
                contactInfos.Add(_emailContactInfo);
            }

            return contactInfos.ToArray();
        }

        public void SynchronizePhone(TypePhoneContactInfo phoneType, string newPhone)
        {
            var item = ContactInfoCollection.FirstOrDefault(c => !c.IsNewOne && c.PhoneType == phoneType);
            if (item == null)
            {
                if (string.IsNullOrWhiteSpace(newPhone))
                {
                    return;
                }

                item = new PatientContactInfoItemViewModel(null, false) { PhoneType = phoneType };
                ContactInfoCollection.Insert(ContactInfoCollection.Count - 1, item);
            }

            if (string.IsNullOrWhiteSpace(newPhone))
            {
                ContactInfoCollection.Remove(item);
            }
            else
            {
                item.PhoneNumber = newPhone;
            }

            OnContactInfoChanged();
        }

        public void ClearContactInfo()
        {
            SetPatientContactInfoData(null);
        }

        public void RefreshView(bool loading)
        {
            RaisePropertyChanged(() => ContactInfoCollection);
            RaisePropertyChanged(() => Email);
            RaisePropertyChanged(() => IsEmailConsentReceived);
            RaisePropertyChanged(() => EmailNotificationUnsubscribeDate);
            RaisePropertyChanged(() => IsRequiredFieldVisible);
            RaisePropertyChanged(() => IsReadOnly);
            if (!loading)
            {
                OnContactInfoChanged();
            }
        }

        public void RefreshRequiredField(bool isRequired)
        {
            _isRequiredFieldVisible = isRequired;
            RaisePropertyChanged(() => IsRequiredFieldVisible);
        }

        public void SetViewState(ViewState viewState)
        {
            _viewState = viewState;
            RaisePropertyChanged(() => IsReadOnly);
        }

        /// <summary>
        /// A number typed in the blank row makes it a phone and adds a new blank row; a phone whose
        /// number was erased is removed. True when the row left was removed on Tab: the focus goes
        /// to the next phone instead of the default move.
        /// </summary>
        public bool PhoneTabOrLostFocus(PatientContactInfoItemViewModel contactInfoItem, bool isTab)
        {
            if (contactInfoItem == null || !ContactInfoCollection.Contains(contactInfoItem))
            {
                return false;
            }

            if (contactInfoItem.IsNewOne)
            {
                if (contactInfoItem.HasPhoneNumber)
                {
                    contactInfoItem.IsNewOne = false;
                    ContactInfoCollection.Add(new PatientContactInfoItemViewModel(null, true));
                    OnContactInfoChanged();
                }

                return false;
            }

            if (!contactInfoItem.HasPhoneNumber)
            {
                ContactInfoCollection.Remove(contactInfoItem);
                OnContactInfoChanged();
                if (isTab)
                {
                    IsPhoneNumberFocused = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ends the edit of the blank row (a save by shortcut keeps the number being typed).
        /// </summary>
        public void UpdateContactBinding()
        {
            var newOne = ContactInfoCollection.LastOrDefault();
            if (newOne != null && newOne.IsNewOne && newOne.HasPhoneNumber)
            {
                PhoneTabOrLostFocus(newOne, false);
            }
        }

        /// <summary>
        /// A contact edited in its editor replaces its row, or is added before the blank row.
        /// </summary>
        public void DoSave(ModalResult<ContactInfoDataContract> modalResult)
        {
            var contactInfo = modalResult?.Data;
            if (contactInfo?.Entry == null || modalResult.Result != ModalResult<ContactInfoDataContract>.Button.Save)
            {
                return;
            }

            if (contactInfo.Entry.Category == CategoryContactInfo.Email)
            {
                _emailContactInfo = contactInfo;
                RefreshView(false);
                return;
            }

            var existing = modalResult.IsNewOne ? null : ContactInfoCollection.FirstOrDefault(c => !c.IsNewOne && c.ContactInfo.UniqueId == contactInfo.UniqueId);
            var item = new PatientContactInfoItemViewModel(contactInfo, false);
            if (existing != null)
            {
                ContactInfoCollection[ContactInfoCollection.IndexOf(existing)] = item;
            }
            else
            {
                ContactInfoCollection.Insert(Math.Max(0, ContactInfoCollection.Count - 1), item);
            }

            OnContactInfoChanged();
        }

        public void DoCancel(ModalResult<ContactInfoDataContract> modalResult)
        {
            RefreshView(true);
        }

        private ContactInfoDataContract GetOrCreateEmailContactInfo()
        {
            return _emailContactInfo ?? (_emailContactInfo = new ContactInfoDataContract
            {
                Entry = new ContactInfoEntryDataContract { Category = CategoryContactInfo.Email, TypeEmail = TypeEmailContactInfo.Home }
            });
        }

        private void OnContactInfoChanged()
        {
            if (!_loading)
            {
                ContactInfoChanged?.Invoke();
            }
        }

        #endregion
    }
}
