/*
 * Recipient channels with implicit values Unknown 0, Email 1 and Sms 2, linked through
 * EnumResource to its resource type.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Notification.Enum;

namespace Pharmacy.DataContract.Notification.Enum
{
    [EnumResource(typeof(Ressource.Notification.Enum.NotificationRecipientType))]
    public enum NotificationRecipientType
    {
        Unknown,
        Email,
        Sms
    }
}
