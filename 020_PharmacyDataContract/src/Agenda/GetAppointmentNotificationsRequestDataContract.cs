/*
 * Defines two request contracts, each a plain pair of DateTime bounds: one bounds a reminder
 * window, the other a range of appointment start times.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class GetAppointmentNotificationsRequestDataContract
    {
        [DataMember]
        public DateTime ReminderFrom { get; set; }

        [DataMember]
        public DateTime ReminderTo { get; set; }
    }

    [DataContract]
    public class GetPatientAppointmentRemindersRequestDataContract
    {
        [DataMember]
        public DateTime StartFrom { get; set; }

        [DataMember]
        public DateTime StartTo { get; set; }
    }
}
