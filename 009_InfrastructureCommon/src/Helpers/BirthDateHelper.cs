/*
 * Works out an age from a birth date against the current or a supplied UTC instant, shifted into a
 * given time zone. CalculateAge gives a years, months and days breakdown, CalculateFormattedAge
 * turns that breakdown into one number plus a localized unit word, and the AgeInYear overloads
 * return whole years only. Only the reference instant is converted; the birth date is used as
 * given.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Resources;

namespace Infrastructure.Common.Helpers
{
    public static class BirthDateHelper
    {
        public static void CalculateAge(DateTime dob, out int years, out int months, out int days,
            TimeZoneInfo timeZoneInfo, DateTime? referenceDate = null)
        {
            // Convert from UTC to the given timezone
            var now = referenceDate.HasValue
                ? TimeZoneInfo.ConvertTimeFromUtc(referenceDate.Value, timeZoneInfo)
                : TimeZoneInfo.ConvertTimeFromUtc(DateTimeContext.UtcNow, timeZoneInfo);

            // A birth date after the converted reference time gives zero for all three outputs
            // instead of negative values.
            if (dob > now)
            {
                years = 0;
                months = 0;
                days = 0;
            }
            else
            {
                days = now.Day - dob.Day;
                months = now.Month - dob.Month;
                years = now.Year - dob.Year;

                // Borrows a month when the day of month is not yet reached, adding the length of
                // the birth month. E.g. born on the 20th of month 5, reference on the 5th of month
                // 3: days 5 - 20 = -15 + 31 = 16, months 3 - 5 - 1 = -3.
                if (days < 0)
                {
                    days = days + DateTime.DaysInMonth(dob.Year, dob.Month);
                    months = months - 1;
                }

                // Borrows a year for a negative month count; continuing the example, -3 + 12 gives
                // 9 months and one year less.
                if (months < 0)
                {
                    months = months + 12;
                    years = years - 1;
                }
            }
        }

        /// <summary>
        /// Swaps the resource culture for the call so the unit words come from cultureInfo, and
        /// puts the saved culture back before each return. Units are tried from largest to
        /// smallest, and only the first one that is not zero is reported. Numbers are always
        /// written with the invariant culture.
        /// </summary>
        public static string CalculateFormattedAge(DateTime birthDate, TimeZoneInfo timeZoneInfo, bool useShortPattern = true, CultureInfo cultureInfo = null, DateTime? referenceDate = null)
        {
            // Store culture to restore it after
            var culture = Global.Culture;

            if (cultureInfo != null)
            {
                Global.Culture = cultureInfo;
            }

            int ageDays;
            int ageMonths;
            int ageYears;

            CalculateAge(birthDate, out ageYears, out ageMonths, out ageDays, timeZoneInfo, referenceDate);

            if (ageYears > 1)
            {
                var res = $"{ageYears.ToString(CultureInfo.InvariantCulture)} {(useShortPattern ? Global.AgeQualifierYears : Global.AgeLongQualifierYears)}";

                Global.Culture = culture;

                return res;
            }

            if (ageYears == 1)
            {
                var res = $"{ageYears.ToString(CultureInfo.InvariantCulture)} {(useShortPattern ? Global.AgeQualifierYear : Global.AgeLongQualifierYear)}";

                Global.Culture = culture;

                return res;
            }

            if (ageMonths > 1)
            {
                var res = $"{ageMonths.ToString(CultureInfo.InvariantCulture)} {(useShortPattern ? Global.AgeQualifierMonth : Global.AgeLongQualifierMonths)}";

                Global.Culture = culture;

                return res;
            }

            if (ageMonths == 1)
            {
                var res = $"{ageMonths.ToString(CultureInfo.InvariantCulture)} {(useShortPattern ? Global.AgeQualifierMonth : Global.AgeLongQualifierMonth)}";

                Global.Culture = culture;

                return res;
            }

            // Weeks are rounded to nearest from the leftover days: 10 days gives 1.43, so 1 week,
            // and 11 days gives 1.57, so 2 weeks.
            var ageWeeks = (int) Math.Round((double) ageDays / 7);

            if (ageWeeks > 1)
            {
                var res = $"{ageWeeks.ToString(CultureInfo.InvariantCulture)} {(useShortPattern ? Global.AgeQualifierWeek : Global.AgeLongQualifierWeeks)}";

                Global.Culture = culture;

                return res;
            }

            // Rounding also turns 4 to 6 days into 1 week, so the extra check keeps those as a day
            // count; 4 days falls through and reads as 4 days.
            if (ageWeeks == 1 && ageDays >= 7)
            {
                var res = $"{1} {(useShortPattern ? Global.AgeQualifierWeek : Global.AgeLongQualifierWeek)}";

                Global.Culture = culture;

                return res;
            }

            if (ageDays > 1)
            {
                var res = $"{ageDays.ToString(CultureInfo.InvariantCulture)} {(useShortPattern ? Global.AgeQualifierDay : Global.AgeLongQualifierDays)}";

                Global.Culture = culture;

                return res;
            }

            // Zero and one day both use the singular day word.
            if (ageDays <= 1)
            {
                var res = $"{ageDays.ToString(CultureInfo.InvariantCulture)} {(useShortPattern ? Global.AgeQualifierDay : Global.AgeLongQualifierDay)}";

                Global.Culture = culture;

                return res;
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the current UTC time from DateTimeContext as the reference.
        /// </summary>
        public static int AgeInYear(DateTime dob, TimeZoneInfo timeZoneInfo)
        {
            return AgeInYear(dob, DateTimeContext.UtcNow, timeZoneInfo);
        }

        /// <summary>
        /// Counts whole years by year difference, then subtracts one when the birthday's month and
        /// day are still ahead of the converted reference date. E.g. born on the 10th of month 6, a
        /// reference on the 9th of month 6 gives one year less.
        /// </summary>
        public static int AgeInYear(DateTime dob, DateTime referenceDate, TimeZoneInfo timeZoneInfo)
        {
            // Convert from UTC to the given timezone
            var now = TimeZoneInfo.ConvertTimeFromUtc(referenceDate, timeZoneInfo);

            // Save today's date.
            var todayDateYear = now.Year;

            // Calculate the age.
            var age = todayDateYear - dob.Year;

            // Subtract a year if the birthday has not been reached yet this year
            if (now.Month < dob.Month || ((now.Month == dob.Month) && (now.Day < dob.Day)))
            {
                age--;
            }

            return age;
        }
    }
}
