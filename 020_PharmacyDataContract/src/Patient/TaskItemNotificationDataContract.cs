/*
 * Notification that task items changed, carrying a Count. The override fixes the notification type
 * to TaskItemChanged, so it cannot be set per instance.
 */
namespace Pharmacy.DataContract.Patient
{
    using System;
    using System.Runtime.Serialization;
    using Pharmacy.DataContract.Common;

    [DataContract]
    [Serializable]
    public class TaskItemNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMemberAttribute()]
        public int Count { get; set; }

        [DataMemberAttribute()]
	    public override Infrastructure.DataContract.Enum.PharmacyNotificationType PharmacyNotificationType => Infrastructure.DataContract.Enum.PharmacyNotificationType.TaskItemChanged;
    }
}
