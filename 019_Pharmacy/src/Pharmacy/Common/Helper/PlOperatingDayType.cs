using System.ComponentModel;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// This enum is use for the Day of week. Base on old version. 
    /// </summary>
    public enum PlOperatingDayType
    {
        /// <summary>
        /// Custom is the zero value, so an unset field reads as Custom rather than as a weekday.
        /// </summary>
        [Description("Undefined")]
        Custom = 0,
        /// <summary>
        /// The numeric values match System.DayOfWeek plus one (Sunday is 1, Saturday is 7), so
        /// converting between them needs the offset.
        /// </summary>
        [Description("Sunday (Day 61)")]
        Sunday = 1,
        [Description("Monday (Day 62)")]
        Monday = 2,
        [Description("Tuesday (Day 63)")]
        Tuesday = 3,
        [Description("Wednesday (Day 64)")]
        Wednesday = 4,
        [Description("Thursday (Day 65)")]
        Thursday = 5,
        [Description("Friday (Day 66)")]
        Friday = 6,
        [Description("Saturday (Day 67)")]
        Saturday = 7,
    }
}
