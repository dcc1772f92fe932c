using System;
using Pharmacy.DataContract.Notification.Enum;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// One contact row (email or mobile phone) of an appointment's notifications. The patient's own
    /// contacts come read-only; the last row is blank and editable to type another contact.
    /// </summary>
    public class AppointmentCommunicationViewModel : ContainerViewModel
    {
        private bool _isChecked;
        private string _typeValue;
        private bool _isFocused;

        public AppointmentCommunicationViewModel(Guid uniqueId, bool isChecked, NotificationRecipientType category, string typeValue, bool isReadOnly, bool isBindedToPatientEmail)
            : base(typeof(AppointmentCommunicationViewModel).Name)
        {
            UniqueId = uniqueId;
            _isChecked = isChecked;
            Category = category;
            _typeValue = typeValue;
            IsReadOnly = isReadOnly;
            IsBindedToPatientEmail = isBindedToPatientEmail;
        }

        public Guid UniqueId { get; set; }

        public NotificationRecipientType Category { get; private set; }

        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// The row shows the patient's email; it is saved as UsePatientEmailForCommunication
        /// rather than as a communication of its own.
        /// </summary>
        public bool IsBindedToPatientEmail { get; private set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
                RaisePropertyChanged(() => IsSaveable);
            }
        }

        /// <summary>
        /// Email address or phone number. A typed value gives the row its category: an address
        /// holds '@', anything else is a mobile phone.
        /// </summary>
        public string TypeValue
        {
            get { return _typeValue; }
            set
            {
                _typeValue = value;
                if (!IsReadOnly)
                    Category = string.IsNullOrWhiteSpace(value) ? NotificationRecipientType.Unknown
                        : value.Contains("@") ? NotificationRecipientType.Email : NotificationRecipientType.Sms;
                RaisePropertyChanged(() => TypeValue);
                RaisePropertyChanged(() => IsSaveable);
            }
        }

        /// <summary>
        /// A checked row with a value.
        /// </summary>
        public bool IsSaveable => IsChecked && !string.IsNullOrWhiteSpace(TypeValue);

        public bool IsFocused
        {
            get { return _isFocused; }
            set
            {
                _isFocused = value;
                RaisePropertyChanged(() => IsFocused);
            }
        }
    }
}
