using System;
using System.Globalization;

namespace Infrastructure.DataContract.Constant
{
    /// <summary>
    /// The maintenance constant class
    /// </summary>
    public static class MaintenanceConstant
    {
        /// <summary>
        /// The date format for maintenance
        /// </summary>
        public const string DateFormat = "yyyyMMddHHmm";

        /// <summary>
        /// The empty value format for maintenance
        /// </summary>
        public const string EmptyValue = "0";
        
        /// <summary>
        /// The eastern time zone
        /// Must be updated if culture changes
        /// </summary>
        public const string EasternTimeZone = "Eastern Standard Time";

        /// <summary>
        /// Converts the date time with the given string source
        /// </summary>
        /// <param name="source">The source string date</param>
        /// <param name="eastTimeZone">true if it is in east time zone</param>
        /// <returns>The DateTime object converted from string, otherwise null</returns>
        public static DateTime? ConvertDate(string source, bool eastTimeZone = false)
        {
            // Exact "yyyyMMddHHmm" text read as UTC; for example "202001011530" gives 15:30 UTC.
            var result = DateTime.TryParseExact(source, DateFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var date);

            if (!result)
            {
                return null;
            }

            if (eastTimeZone == false)
            {
                return date;
            }

            // Throws if this time zone id does not exist on the machine.
            var easternZone = TimeZoneInfo.FindSystemTimeZoneById(EasternTimeZone);
            // The converted value has Unspecified kind and holds Eastern wall-clock time.
            var eastDate = TimeZoneInfo.ConvertTimeFromUtc(date, easternZone);
            return eastDate;
        }
    }
}
