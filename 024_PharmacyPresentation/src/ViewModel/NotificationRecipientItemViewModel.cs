using System.ComponentModel.DataAnnotations;
using Infrastructure.Common.Helpers;
using Pharmacy.DataContract.Notification;
using Pharmacy.DataContract.Notification.Enum;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// One row of the notification recipient list: an e-mail or a mobile phone, whether it is checked, and
    /// whether it is also saved to the patient file.
    /// </summary>
    public class NotificationRecipientItemViewModel : ContainerViewModel
    {
        #region Fields

        private readonly NotificationRecipientViewModel _parentViewModel;
        private bool _isChecked;
        private bool _isFocused;
        private NotificationRecipientTypeSaveToPatientFile _notificationRecipientTypeSaveToPatientFile;

        #endregion

        #region Constructor

        public NotificationRecipientItemViewModel(NotificationRecipientDataContract notificationRecipient, bool isChecked, bool isReadOnly, NotificationRecipientViewModel parentViewModel)
            : base(typeof(NotificationRecipientItemViewModel).Name)
        {
            NotificationRecipient = notificationRecipient;
            IsReadOnly = isReadOnly;
            _isChecked = isChecked;
            _parentViewModel = parentViewModel;
            _notificationRecipientTypeSaveToPatientFile = NotificationRecipientTypeSaveToPatientFile.DoNotSave;
        }

        #endregion

        #region Properties

        /// <summary>Gets the recipient of the row.</summary>
        public NotificationRecipientDataContract NotificationRecipient { get; private set; }

        /// <summary>Gets whether the row comes from the patient file (read-only).</summary>
        public bool IsReadOnly { get; private set; }

        /// <summary>Gets or sets the e-mail or phone number.</summary>
        public string Recipient
        {
            get { return NotificationRecipient.Recipient; }
            set
            {
                if (NotificationRecipient.Recipient == value)
                {
                    return;
                }

                NotificationRecipient.Recipient = value;
                RaisePropertyChanged(() => Recipient);
                RaisePropertyChanged(() => IsRecipientValid);
                RaisePropertyChanged(() => IsSaveable);
                _parentViewModel.SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>Gets or sets the type of the recipient (e-mail or SMS).</summary>
        public NotificationRecipientType NotificationRecipientType
        {
            get { return NotificationRecipient.RecipientType; }
            set
            {
                if (NotificationRecipient.RecipientType == value)
                {
                    return;
                }

                NotificationRecipient.RecipientType = value;
                RaisePropertyChanged(() => NotificationRecipientType);
                RaisePropertyChanged(() => IsRecipientValid);
                RaisePropertyChanged(() => CanSaveToPatientFile);
                _parentViewModel.SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>Gets or sets whether the recipient is notified.</summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
                RaisePropertyChanged(() => IsSaveable);
                _parentViewModel.SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>Gets or sets whether the row has the focus.</summary>
        public bool IsFocused
        {
            get { return _isFocused; }
            set
            {
                _isFocused = value;
                RaisePropertyChanged(() => IsFocused);
            }
        }

        /// <summary>Gets whether the recipient is a valid e-mail address or a valid ten-digit phone number.</summary>
        public bool IsRecipientValid
        {
            get
            {
                switch (NotificationRecipientType)
                {
                    case NotificationRecipientType.Email:
                        return new EmailAddressAttribute().IsValid(Recipient);

                    case NotificationRecipientType.Sms:
                        return PhoneNumberHelper.IsValid(PhoneNumberHelper.StripPhoneNumber(Recipient));

                    default:
                        return false;
                }
            }
        }

        /// <summary>Gets whether the row is saved: checked and filled in.</summary>
        public bool IsSaveable
        {
            get { return IsChecked && !string.IsNullOrWhiteSpace(Recipient); }
        }

        /// <summary>Gets or sets whether, and how, the recipient is also saved to the patient file.</summary>
        public NotificationRecipientTypeSaveToPatientFile NotificationRecipientTypeSaveToPatientFile
        {
            get { return _notificationRecipientTypeSaveToPatientFile; }
            set
            {
                if (_notificationRecipientTypeSaveToPatientFile == value)
                {
                    return;
                }

                _notificationRecipientTypeSaveToPatientFile = value;
                RaisePropertyChanged(() => NotificationRecipientTypeSaveToPatientFile);
                _parentViewModel.RefreshCanSaveEmailToPatientFile();
            }
        }

        /// <summary>
        /// Gets whether the recipient may be saved to the patient file: a typed phone, or a typed e-mail while
        /// the patient file has none (or this row is the one saving it).
        /// </summary>
        public bool CanSaveToPatientFile
        {
            get
            {
                if (IsReadOnly || !IsRecipientValid)
                {
                    return false;
                }

                return NotificationRecipientType == NotificationRecipientType.Sms
                       || NotificationRecipientTypeSaveToPatientFile != NotificationRecipientTypeSaveToPatientFile.DoNotSave
                       || _parentViewModel.CanSaveEmailToPatientFile();
            }
        }

        #endregion

        #region Methods

        /// <summary>Refreshes whether the recipient may be saved to the patient file.</summary>
        public void RefreshCanSaveEmailToPatientFile()
        {
            RaisePropertyChanged(() => CanSaveToPatientFile);
        }

        #endregion
    }
}
