/*
 * Describes a batch deletion of time slots over a date range, a set of weekdays and a start and
 * end time, narrowed by an in-charge filter and an optional user id; unlike the create request, it
 * has no slot length or allowed types.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class BatchDeleteTimeSlotDataContract
    {
        [DataMember]
        public Guid BatchOperationId { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public DayOfWeek[] DaysOfWeek { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public BatchDeleteTimeSlotInChargeFilter InChargeFilter { get; set; }

        [DataMember]
        public Guid? ApplicationUserUniqueId { get; set; }
    }
}
