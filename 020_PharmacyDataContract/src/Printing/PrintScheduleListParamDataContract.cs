/*
 * Print request for a schedule list, holding a start date, a number of days as a short, and the
 * RxHoaCalendar entries to lay out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintScheduleListParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public short DaysCount { get; set; }

        [DataMember]
        public List<Pharmacy.DataContract.Prescription.RxHoaCalendarDataContract> RxHoaCalendars { get; set; }
    }
}
