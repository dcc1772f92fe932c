using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls.ScheduleView.ICalendar;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Provides methods related to Recurrence pattern string
    /// </summary>
    public static class RecurrenceHelper
    {
        private const int MaxSupportedOccurrences = 999;

        /// <summary>
        /// Rewrites the pattern so it never yields more than 999 occurrences and returns it with
        /// the date of its last kept occurrence.
        /// </summary>
        public static RecurrencePatternInfo ApplyMaxOccurrencesLimitation(string recurrencePatternString, DateTime appointmentStart)
        {
            // An empty or unparsable pattern falls through to the (null, null) result.
            if (!string.IsNullOrWhiteSpace(recurrencePatternString) && RecurrencePatternHelper.TryParseRecurrencePattern(recurrencePatternString, out var recurrencePattern))
            {
                DateTime? recurrenceEndDate;
                if (recurrencePattern.MaxOccurrences.HasValue)
                {
                    // Use only 999 occurrence such patterns.
                    recurrencePattern.MaxOccurrences = Math.Min(recurrencePattern.MaxOccurrences.Value, MaxSupportedOccurrences);
                    // The end date is computed after MaxOccurrences is capped, so it matches the
                    // capped count.
                    recurrenceEndDate = GetRecurrenceEndDate(recurrencePattern, appointmentStart);
                }
                else if (recurrencePattern.RecursUntil.HasValue)
                {
                    // Saves the recurrence time end date. 
                    // If a Pharmacy Appointment has more recurrences than allowed set the RecursUntil based on the max allowed occurrences
                    recurrenceEndDate = GetRecurrenceEndDate(recurrencePattern, appointmentStart);
                    // RecursUntil is moved back to the 999th occurrence; a pattern with fewer
                    // occurrences keeps its last real one.
                    recurrencePattern.RecursUntil = recurrenceEndDate;
                }
                else
                {
                    // If the Pharmacy Appointment does not have recurrences end date nor max occurrences, set maximum allowed occurrences, and get the recurrence end date.
                    recurrencePattern.MaxOccurrences = MaxSupportedOccurrences;
                    recurrenceEndDate = GetRecurrenceEndDate(recurrencePattern, appointmentStart);
                }

                // A pattern with no occurrence within the search range is treated as having no
                // recurrence.
                if (recurrenceEndDate != null)
                {
                    return new RecurrencePatternInfo(RecurrencePatternHelper.RecurrencePatternToString(recurrencePattern),
                        recurrenceEndDate);
                }
            }

            return new RecurrencePatternInfo(null, null);
        }

        /// <summary>
        /// Finds last recurrence time based on the recurrence pattern.
        /// </summary>
        /// <param name="recurrencePattern">The recurrence pattern.</param>
        /// <param name="appointmentStart">The appointment start time.</param>
        private static DateTime? GetRecurrenceEndDate(RecurrencePattern recurrencePattern, DateTime appointmentStart)
        {
            // Shifts the start by the difference between its own UTC offset and today's, so a
            // start across a daylight-saving change lines up with the current offset.
            var clientUtcOffset = TimeZoneInfo.Local.GetUtcOffset(appointmentStart);
            var serverUtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
            var appointmentStartDateWithServerOffset = appointmentStart
                .Add(clientUtcOffset - serverUtcOffset);

            // Occurrences are searched only up to ten years from now; later ones are never
            // counted.
            var endOfRange = DateTime.UtcNow + new TimeSpan(365 * 10, 0, 0, 0);
            var occurrences = recurrencePattern
                .GetOccurrences(appointmentStartDateWithServerOffset, appointmentStartDateWithServerOffset, endOfRange)
                .Take(MaxSupportedOccurrences);
            if (occurrences.Any())
            {
                return occurrences.Last();
            }

            return null;
        }

        /// <summary>
        /// Keeps at most maxCount occurrences centred on middleDate: up to half before it (latest
        /// first) and the rest from it onward.
        /// </summary>
        public static IEnumerable<DateTime> GetOccurrences(IEnumerable<DateTime> occurrences, DateTime startDate, int maxCount, DateTime middleDate)
        {
            if (startDate.Date >= middleDate)
            {
                return occurrences.OrderBy(o => o).Take(maxCount);
            }

            // If the start occurance was before the middleDate, we append from StartDate NUMBER of appoitments and from middleDate NUMBER of appoitments.
            var firstList = occurrences.Where(o => o.Date.Date < middleDate)
                                       .OrderByDescending(o => o)
                                       .Take(maxCount / 2)
                                       .ToList();
            // Unused slots before middleDate go to later dates, e.g. maxCount 730 with 100 earlier
            // ones leaves 630 after.
            var count = firstList.Count < (maxCount / 2) ? maxCount - firstList.Count : maxCount / 2;
            var secondList = occurrences.Where(o => o.Date.Date >= middleDate)
                                        .OrderBy(o => o)
                                        .Take(count)
                                        .ToList();

            return firstList.Concat(secondList);
        }

        /// <summary>
        /// Gets all the occurrences based on the given recurrencePatternString, with all dates normalized to the given timezone by adding the offset difference where needed.
        /// </summary>
        public static IEnumerable<DateTime> GetOccurrences(string recurrencePatternString, DateTime startDate, TimeZoneInfo timeZoneInfo)
        {
            // Lists longer than this are trimmed around today before the offset correction.
            const int MaxOccurrencesListToDisplayInWidget = 730;

            DateTime CorrectedStartDateByOffest;
            var minDate = new DateTime(2000, 1, 1);
            var maxDate = new DateTime(2200, 1, 1);
            var utcOffset = timeZoneInfo != null ? timeZoneInfo.GetUtcOffset(startDate) : TimeSpan.FromSeconds(0);
            if (RecurrencePatternHelper.TryParseRecurrencePattern(recurrencePatternString, out var pattern))
            {
                // Occurrences are searched between years 2000 and 2200 only.
                var occurrences = pattern.GetOccurrences(startDate, minDate, maxDate).ToList();
                if (occurrences != null && occurrences.Count() > MaxOccurrencesListToDisplayInWidget)
                {
                    occurrences = GetOccurrences(occurrences, startDate, MaxOccurrencesListToDisplayInWidget, DateTime.UtcNow.Date).ToList();
                }

                var dates = new List<DateTime>();
                foreach (var occurrence in occurrences)
                {
                    var currentutcOffset = timeZoneInfo != null ? timeZoneInfo.GetUtcOffset(occurrence) : TimeSpan.FromSeconds(0);
                    // Each occurrence gets the offset difference from the start date, keeping the
                    // wall-clock time steady across daylight-saving changes.
                    CorrectedStartDateByOffest = occurrence.Add(utcOffset - currentutcOffset);
                    dates.Add(CorrectedStartDateByOffest);
                }
                return dates;
            }
            // An unparsable pattern yields only the start date.
            return new List<DateTime> { startDate };
        }
    }
}
