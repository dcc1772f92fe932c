/*
 * Turns date strings into DateTime and picks the format from the string's length alone: 8, 14 or
 * 19 characters. Every result has its seconds and sub-second part dropped, so values compare at
 * minute precision.
 */
using System;
using System.Globalization;

namespace Syrafen.Shared.DSQ
{
    public static class DsqDateParser
    {
        public static DateTime Parse(string dateAsString, bool toUtc = false)
        {
            const string dateFormat8 = "yyyyMMdd";
            const string dateFormat14 = "yyyyMMddHHmmss";
            const string dateFormat19 = "yyyyMMddHHmmsszzz";

            if (String.IsNullOrWhiteSpace(dateAsString))
            {
                throw new Exception("dateAsString must not be null or empty.");
            }

            // Eight digits hold a date only, so the result is midnight of that day.
            if (dateAsString.Length == 8)
            {
                return DateTime.ParseExact(dateAsString, dateFormat8, CultureInfo.InvariantCulture)
                    .RemoveSeconds();
            }

            if (dateAsString.Length == 14)
            {
                // With toUtc the string is read as UTC and then turned into local time. For
                // example, a string ending in 123045 is 12:30:45 UTC, which becomes local time and
                // is then cut to the minute.
                if (toUtc)
                {
                    return DateTime
                        .ParseExact(dateAsString, dateFormat14, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal)
                        .ToLocalTime()
                        .RemoveSeconds();
                }
                else
                    return DateTime
                    .ParseExact(dateAsString, dateFormat14, CultureInfo.InvariantCulture)
                    .RemoveSeconds();
            }

            // Nineteen characters mean the fourteen date-time digits are followed by an offset
            // read with the zzz specifier.
            if (dateAsString.Length == 19)
            {
                return DateTime.ParseExact(dateAsString, dateFormat19, CultureInfo.InvariantCulture)
                    .RemoveSeconds();

            }

            // Any other length is rejected, including 12-character values with no seconds.
            throw new Exception("Date format not supported.");

        }

        /// <summary>
        /// Rebuilds the value from its date plus hour and minute only, so 12:30:45.500 becomes
        /// 12:30:00.
        /// </summary>
        private static DateTime RemoveSeconds(this DateTime dateTime)
        {
            return dateTime.Date.Add(new TimeSpan(dateTime.Hour, dateTime.Minute, 0));
        }
    }
}
