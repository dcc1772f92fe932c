/*
 * Read-only recipient made of a NotificationRecipientType and a Recipient string.
 */
using Pharmacy.DataContract.Notification.Enum;

namespace Pharmacy.DataContract.Interface
{
    public interface INotificationRecipient
    {
        NotificationRecipientType RecipientType { get; }
        string Recipient { get; }
    }
}
