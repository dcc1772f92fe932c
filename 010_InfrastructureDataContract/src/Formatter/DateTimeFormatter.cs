/*
 * Extension methods that render dates as text for English or Canadian French readers.
 * ToAppointmentString builds an optional duration suffix and appends it to ToLongDateTimeString.
 * The DateTime overload of ToLongDateTimeString forwards to the nullable one, which returns null
 * when empty. GetLocalizedDate gives a year-month-day string, converting UTC values into a given
 * time zone first. A null culture falls back to CultureConstant.CiEn, and French is chosen only
 * for the exact name "fr-CA".
 */
using System;
using System.Globalization;
using Infrastructure.DataContract.Constant;

namespace Infrastructure.DataContract.Formatter
{
    public static class DateTimeFormatter
    {
        /// <summary>
        /// Without an end date, or when it is not after the start, only the long date and time are
        /// returned.
        /// </summary>
        public static string ToAppointmentString(this DateTime startDate, CultureInfo cultureInfo, DateTime? endDate)
        {
            if (cultureInfo == null)
                cultureInfo = CultureConstant.CiEn;

            var isFr = cultureInfo.Name == "fr-CA";
            var additionalInfo = string.Empty;
            
            if (endDate != null && endDate > startDate)
            {
                // Hours and Minutes are parts of the span, not totals, so days and seconds are
                // dropped. A span of 1 day, 2 hours and 30 seconds shows only "2 hours".
                var ts = ((DateTime)endDate).Subtract(startDate);
                var minutes = ts.Minutes;
                var hours = ts.Hours;
                var minuteString = string.Empty;
                var hourString = string.Empty;
                // The word "minute" is used in both languages; only the hour word changes.
                if (minutes > 0)
                    minuteString = string.Format("{0} minute{1}",
                        minutes.ToString(),
                        (minutes > 1 ? "s" : string.Empty));
                if (hours > 0)
                    if (isFr)
                        hourString = string.Format("{0} heure{1}", hours.ToString(),
                            (hours > 1 ? "s" : string.Empty));
                    else
                        hourString = string.Format("{0} hour{1}", hours.ToString(),
                            (hours > 1 ? "s" : string.Empty));
                // Example: 90 minutes gives " (1 hour and 30 minutes)" in English and " (1 heure
                // 30 minutes)" in French.
                if (!String.IsNullOrEmpty(hourString) && !String.IsNullOrEmpty(minuteString))
                {
                    additionalInfo = isFr ? " (" + hourString + " " + minuteString + ")" : " (" + hourString + " and " + minuteString + ")";
                }
                else if (!String.IsNullOrEmpty(hourString))
                {
                    additionalInfo = " (" + hourString + ")";
                }
                else if (!String.IsNullOrEmpty(minuteString))
                {
                    additionalInfo = " (" + minuteString + ")";
                }
            }

            return startDate.ToLongDateTimeString(cultureInfo) + additionalInfo;
        }

        public static string ToLongDateTimeString(this DateTime dateTime, CultureInfo cultureInfo)
        {
            return ToLongDateTimeString((DateTime?)dateTime, cultureInfo);
        }

        public static string ToLongDateTimeString(this DateTime? dateTime, CultureInfo cultureInfo)
        {
            if (!dateTime.HasValue)
                return null;

            if (cultureInfo == null)
                cultureInfo = CultureConstant.CiEn;

            var isFr = cultureInfo.Name == "fr-CA";
            if (isFr)
                return dateTime.Value.ToString("dddd d MMMM yyyy 'à' HH:mm", cultureInfo);

            var suffix = string.Empty;
            // Chooses the English ordinal suffix. Days 1, 21 and 31 take "st", 2 and 22 take "nd",
            // 3 and 23 take "rd". Every other day, including 11 to 13, takes "th".
            switch (dateTime.Value.Day)
            {
                case 1:
                case 21:
                case 31:
                    suffix = "st";
                    break;
                case 2:
                case 22:
                    suffix = "nd";
                    break;
                case 3:
                case 23:
                    suffix = "rd";
                    break;
                default:
                    suffix = "th";
                    break;
            }
            // The suffix is quoted in the pattern so its letters print literally. The result is
            // the weekday, month, day with suffix, year, "at", and a 12-hour time with the AM/PM
            // designator.
            return dateTime.Value.ToString("dddd, MMMM d'" + suffix + "' yyyy 'at' hh:mm tt", cultureInfo);
        }

        public static string GetLocalizedDate(this DateTime? date, CultureInfo cultureInfo = null, TimeZoneInfo timeZoneInfo = null)
        {
            // A null date yields null rather than an empty string.
            return date?.GetLocalizedDate(cultureInfo, timeZoneInfo);
        }

        public static string GetLocalizedDate(this DateTime date, CultureInfo cultureInfo = null, TimeZoneInfo timeZoneInfo = null)
        {
            // Conversion happens only when a zone is given and Kind is Utc. Local or Unspecified
            // values print their own calendar date.
            if (timeZoneInfo != null)
            {
                if (date.Kind == DateTimeKind.Utc)
                    date = TimeZoneInfo.ConvertTimeFromUtc(date, timeZoneInfo).Date;
            }

            // A null culture here means ToString uses the current culture.
            return date.ToString("yyyy-MM-dd", cultureInfo);
        }

        /// <summary>
        /// Each read builds a new en-CA CultureInfo.
        /// </summary>
        static CultureInfo English
        {
            get { return new CultureInfo("en-CA"); }
        }

    }
}
