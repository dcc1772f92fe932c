/*
 * Adapts a notification recipient data contract for display, giving its recipient text through
 * RecipientDislpay and its recipient type as localized text. Both values are recomputed on each
 * read from the contract passed to the constructor, which has no setter.
 */
using Pharmacy.Presentation.Container;
using Pharmacy.DataContract.Notification;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientWorkOrderNotificationRecipientViewModel : ContainerViewModel
    {
        public NotificationRecipientDataContract NotificationRecipient { get; }

        public PatientWorkOrderNotificationRecipientViewModel(NotificationRecipientDataContract notificationRecipient) : base(typeof(PatientWorkOrderNotificationRecipientViewModel).Name)
        {
            this.NotificationRecipient = notificationRecipient;
        }

        public string RecipientDisplay => NotificationRecipient.RecipientDislpay();

        public string RecipientType => NotificationRecipient.RecipientType.GetLocalizedText();
    }
}
