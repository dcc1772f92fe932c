using System;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Contains information about recurrence pattern and recurrence end date. The date is used instead of the maximum occurences.
    /// </summary>
    public class RecurrencePatternInfo
    {
        /// <summary>
        /// Both values may be null; RecurrenceHelper returns (null, null) when the pattern cannot
        /// be parsed or yields no occurrences.
        /// </summary>
        public RecurrencePatternInfo(string recurrencePatternString, DateTime? recurrenceEndDate)
        {
            RecurrencePatternString = recurrencePatternString;
            RecurrenceEndDate = recurrenceEndDate;
        }

        /// <summary>
        /// Recurrence pattern as ICalendar string.
        /// </summary>
        public string RecurrencePatternString { get; set; }

        /// <summary>
        /// Recurrence end date. The date is used instead of the maximum occurences.
        /// </summary>
        public DateTime? RecurrenceEndDate { get; set; }
    }
}
