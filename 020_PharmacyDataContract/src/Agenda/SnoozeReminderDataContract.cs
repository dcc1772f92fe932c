/*
 * Pairs one AppointmentNotificationDataContract with an AppointmentReminders value so that both
 * are sent together in one request.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class SnoozeReminderDataContract
    {
        [DataMember]
        public AppointmentNotificationDataContract AppointmentNotification { get; set; }

        [DataMember]
        public AppointmentReminders Reminder { get; set; }
    }
}
