using System;
using System.Globalization;
using Infrastructure.Common.Enums;
using Newtonsoft.Json;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of dates.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date in UTC as JSON writes it (quoted ISO 8601 text such as "2024-03-15T14:30:00Z"); a date of
        /// unspecified kind is taken as UTC.
        /// </summary>
        public static string ToJsonUtcString(this DateTime value)
        {
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Utc });
        }

        /// <summary>
        /// The date and time as the culture writes them (short date and short time, or long time with the
        /// seconds), followed by the name of the time zone when one is given and shown. The date is not converted.
        /// </summary>
        public static string GetLocalizedDateTime(this DateTime value, CultureInfo culture = null, TimeZoneInfo timeZone = null, bool showTimeZone = true, bool withoutSecondAndMilliSecond = true)
        {
            culture = culture ?? CultureInfo.CurrentCulture;
            var text = value.ToString(withoutSecondAndMilliSecond ? "g" : "G", culture);
            return AppendTimeZone(text, value, timeZone, showTimeZone);
        }

        /// <summary>
        /// As for a date; no date gives an empty text.
        /// </summary>
        public static string GetLocalizedDateTime(this DateTime? value, CultureInfo culture = null, TimeZoneInfo timeZone = null, bool showTimeZone = true, bool withoutSecondAndMilliSecond = true)
        {
            return value.HasValue ? value.Value.GetLocalizedDateTime(culture, timeZone, showTimeZone, withoutSecondAndMilliSecond) : string.Empty;
        }

        /// <summary>
        /// The time as the culture writes it (short time), followed by the name of the time zone when one is
        /// given and shown.
        /// </summary>
        public static string GetLocalizedTime(this DateTime value, CultureInfo culture = null, TimeZoneInfo timeZone = null, bool showTimeZone = true)
        {
            culture = culture ?? CultureInfo.CurrentCulture;
            return AppendTimeZone(value.ToString("t", culture), value, timeZone, showTimeZone);
        }

        /// <summary>
        /// The abbreviation of the date's month, from the AbbreviationMonth resources.
        /// </summary>
        public static string MonthAbbreviation(this DateTime value, CultureInfo culture = null)
        {
            return Resources.AbbreviationMonth.ResourceManager.GetString(((AbbreviationMonth)(value.Month - 1)).ToString(), culture);
        }

        /// <summary>
        /// The date moved up to the next multiple of the step (10:07 by 15 minutes gives 10:15); a
        /// date already on a step is kept.
        /// </summary>
        public static DateTime RoundUp(this DateTime value, TimeSpan step)
        {
            return new DateTime((value.Ticks + step.Ticks - 1) / step.Ticks * step.Ticks, value.Kind);
        }

        private static string AppendTimeZone(string text, DateTime value, TimeZoneInfo timeZone, bool showTimeZone)
        {
            if (timeZone == null || !showTimeZone)
            {
                return text;
            }

            return string.Format("{0} ({1})", text, timeZone.IsDaylightSavingTime(value) ? timeZone.DaylightName : timeZone.StandardName);
        }
    }
}
