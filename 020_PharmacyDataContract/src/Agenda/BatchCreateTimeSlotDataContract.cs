/*
 * Describes one request to create time slots in a batch: a date range, the weekdays to cover, a
 * start and end time, the length of each slot, an optional user, the allowed appointment type and
 * communication method pairs, and an online flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class BatchCreateTimeSlotDataContract
    {
        [DataMember]
        public Guid BatchOperationId { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public DayOfWeek[] DaysOfWeek { get; set; }

        /// <summary>
        /// The times are carried as full DateTime values, like the date range above; only
        /// TimeSlotDuration is a TimeSpan.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public TimeSpan TimeSlotDuration { get; set; }

        [DataMember]
        public Guid? ApplicationUserUniqueId { get; set; }

        [DataMember]
        public List<AppointmentTypeCommunicationMethodDataContract> AllowedAppointmentTypeCommunicationMethods { get; set; }

        [DataMember]
        public bool IsOnline { get; set; }
    }
}
