/*
 * Estimates a due date from the last menstrual date by adding one year, subtracting three months
 * and adding seven days. It can also describe progress toward a due date, either as whole weeks
 * left out of 41 or as a third. Progress is measured against DateTimeContext.UtcNow.
 */
using System;

namespace Pharmacy.DataContract.Generator
{
    public class PregnancyDueDateGenerator
    {
        public enum Units : int
        {
            WeeksLeft = 0,
            Quarter = 1
        }

        public static DateTime Generate(DateTime lastMenstrualDate)
        {
            DateTime result = new DateTime(lastMenstrualDate.Ticks);

            result = result.AddYears(1).AddMonths(-3).AddDays(7);

            return result;
        }

        public static string Generate(DateTime estimatedDueDate, Units unit)
        {
            TimeSpan diff = estimatedDueDate - Infrastructure.Common.DateTimeContext.UtcNow;

            if (unit == Units.WeeksLeft)
            {
                // diff.Days / 7 is integer division, so 100 days left gives "14/41". A due date in
                // the past gives a negative count.
                return String.Format("{0}/41", diff.Days / 7);
            }
            else
            {
                const decimal oneThird = (decimal)1 / 3;
                const decimal twoThird = (decimal)2 / 3;

                // percent is the share of 41 weeks already elapsed. The cast keeps the fraction,
                // so 205 days left gives 1 - 29.29/41 ≈ 0.286, which is "1/3".
                decimal percent = (decimal)1 - (((decimal)diff.Days / 7) / 41) ;
                
                // A due date in the past pushes percent above 1 and returns an empty string. A due
                // date more than 41 weeks away gives a negative percent, which falls into "1/3".
                if (percent > 1)
                {
                    return String.Empty;
                }
                else if (oneThird >= percent)
                {
                    return "1/3";
                }
                else if (twoThird >= percent)
                {
                    return "2/3";
                }
            }

            // Reached when percent is above two thirds and at most 1, or when the unit is
            // WeeksLeft. WeeksLeft returns earlier, so in practice only the first case arrives
            // here.
            return "3/3";
        }
    }
}
