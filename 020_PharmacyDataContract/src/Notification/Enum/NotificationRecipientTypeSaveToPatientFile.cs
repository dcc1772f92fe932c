/*
 * Whether a recipient is saved to the patient file, and whether saving enables notifications.
 * DoNotSave, value 0, is the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Notification.Enum;

namespace Pharmacy.DataContract.Notification.Enum
{
    [EnumResource(typeof(Ressource.Notification.Enum.NotificationRecipientTypeSaveToPatientFile))]
    public enum NotificationRecipientTypeSaveToPatientFile
    {
        DoNotSave = 0,
        SaveWithoutActivatingNotifications = 1,
        SaveAndEnableNotifications = 2
    }
}
