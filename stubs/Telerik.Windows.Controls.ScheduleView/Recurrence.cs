// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.ScheduleView and .ICalendar): recurrence patterns in
// their iCalendar RRULE form, and their occurrences, written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Telerik.Windows.Controls.ScheduleView
{
    public enum RecurrenceFrequency
    {
        None,
        Secondly,
        Minutely,
        Hourly,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    [Flags]
    public enum RecurrenceDays
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        WeekDays = Monday | Tuesday | Wednesday | Thursday | Friday,
        WeekendDays = Saturday | Sunday,
        EveryDay = WeekDays | WeekendDays
    }

    /// <summary>
    /// How an appointment repeats: frequency and interval, the days it falls on, and its end (a count or a date).
    /// </summary>
    public class RecurrencePattern
    {
        public RecurrencePattern()
        {
            Interval = 1;
        }

        public RecurrencePattern(int? dayOfMonth, RecurrenceDays daysOfWeekMask, RecurrenceFrequency frequency, int interval, int? monthOfYear, int? dayOrdinal)
        {
            DayOfMonth = dayOfMonth;
            DaysOfWeekMask = daysOfWeekMask;
            Frequency = frequency;
            Interval = interval;
            MonthOfYear = monthOfYear;
            DayOrdinal = dayOrdinal;
        }

        public RecurrenceFrequency Frequency { get; set; }

        public int Interval { get; set; }

        public RecurrenceDays DaysOfWeekMask { get; set; }

        public int? DayOfMonth { get; set; }

        public int? MonthOfYear { get; set; }

        /// <summary>
        /// Which of the month's matching weekdays (1 = first, -1 = last); null for all of them.
        /// </summary>
        public int? DayOrdinal { get; set; }

        public int? MaxOccurrences { get; set; }

        public DateTime? RecursUntil { get; set; }

        public DayOfWeek? FirstDayOfWeek { get; set; }

        public RecurrencePattern Copy()
        {
            return (RecurrencePattern)MemberwiseClone();
        }

        /// <summary>
        /// The occurrence starts of a series that starts at start, that fall from "from" (included) to "to" (excluded).
        /// The count and the end date of the pattern apply from the start of the series.
        /// </summary>
        public IEnumerable<DateTime> GetOccurrences(DateTime start, DateTime from, DateTime to)
        {
            var count = 0;
            foreach (var occurrence in EnumerateSeries(start))
            {
                if (MaxOccurrences.HasValue && count >= MaxOccurrences.Value)
                    yield break;
                if (RecursUntil.HasValue && occurrence > RecursUntil.Value)
                    yield break;
                if (occurrence >= to)
                    yield break;

                count++;
                if (occurrence >= from)
                    yield return occurrence;
            }
        }

        private IEnumerable<DateTime> EnumerateSeries(DateTime start)
        {
            var interval = Math.Max(1, Interval);
            // A bound on the periods walked, so a pattern that never matches cannot loop for ever.
            const int MaxPeriods = 200000;

            switch (Frequency)
            {
                case RecurrenceFrequency.Secondly:
                case RecurrenceFrequency.Minutely:
                case RecurrenceFrequency.Hourly:
                {
                    var step = Frequency == RecurrenceFrequency.Hourly ? TimeSpan.FromHours(interval)
                        : Frequency == RecurrenceFrequency.Minutely ? TimeSpan.FromMinutes(interval) : TimeSpan.FromSeconds(interval);
                    for (var i = 0; i < MaxPeriods; i++)
                    {
                        yield return start + TimeSpan.FromTicks(step.Ticks * i);
                    }
                    yield break;
                }
                case RecurrenceFrequency.Daily:
                {
                    for (var i = 0; i < MaxPeriods; i++)
                    {
                        var day = start.AddDays((double)i * interval);
                        if (DaysOfWeekMask == RecurrenceDays.None || Matches(DaysOfWeekMask, day.DayOfWeek))
                            yield return day;
                    }
                    yield break;
                }
                case RecurrenceFrequency.Weekly:
                {
                    var mask = DaysOfWeekMask == RecurrenceDays.None ? ToDays(start.DayOfWeek) : DaysOfWeekMask;
                    var firstDay = FirstDayOfWeek ?? CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                    var weekStart = start.Date.AddDays(-(((int)start.DayOfWeek - (int)firstDay + 7) % 7));
                    for (var i = 0; i < MaxPeriods / 7; i++)
                    {
                        var week = weekStart.AddDays(7.0 * interval * i);
                        for (var d = 0; d < 7; d++)
                        {
                            var day = week.AddDays(d) + start.TimeOfDay;
                            if (day >= start && Matches(mask, day.DayOfWeek))
                                yield return day;
                        }
                    }
                    yield break;
                }
                case RecurrenceFrequency.Monthly:
                {
                    var firstMonth = new DateTime(start.Year, start.Month, 1);
                    for (var i = 0; i < MaxPeriods / 31; i++)
                    {
                        foreach (var day in DaysInMonth(firstMonth.AddMonths(interval * i), start))
                        {
                            if (day >= start)
                                yield return day;
                        }
                    }
                    yield break;
                }
                case RecurrenceFrequency.Yearly:
                {
                    var month = MonthOfYear ?? start.Month;
                    for (var i = 0; i < MaxPeriods / 366 && start.Year + interval * i <= 9998; i++)
                    {
                        foreach (var day in DaysInMonth(new DateTime(start.Year + interval * i, month, 1), start))
                        {
                            if (day >= start)
                                yield return day;
                        }
                    }
                    yield break;
                }
                default:
                    yield return start;
                    yield break;
            }
        }

        /// <summary>
        /// The days of one month that the pattern gives: its day of the month, its ordinal weekday, or its weekdays.
        /// </summary>
        private IEnumerable<DateTime> DaysInMonth(DateTime firstOfMonth, DateTime start)
        {
            var daysInMonth = DateTime.DaysInMonth(firstOfMonth.Year, firstOfMonth.Month);

            if (DaysOfWeekMask == RecurrenceDays.None)
            {
                var dayOfMonth = DayOfMonth ?? start.Day;
                if (dayOfMonth < 0)
                    dayOfMonth = daysInMonth + dayOfMonth + 1;
                if (dayOfMonth >= 1 && dayOfMonth <= daysInMonth)
                    yield return firstOfMonth.AddDays(dayOfMonth - 1) + start.TimeOfDay;
                yield break;
            }

            var matching = Enumerable.Range(0, daysInMonth)
                .Select(d => firstOfMonth.AddDays(d))
                .Where(d => Matches(DaysOfWeekMask, d.DayOfWeek))
                .ToList();

            if (DayOrdinal.HasValue && DayOrdinal.Value != 0)
            {
                var index = DayOrdinal.Value > 0 ? DayOrdinal.Value - 1 : matching.Count + DayOrdinal.Value;
                if (index >= 0 && index < matching.Count)
                    yield return matching[index] + start.TimeOfDay;
                yield break;
            }

            foreach (var day in matching)
            {
                yield return day + start.TimeOfDay;
            }
        }

        internal static RecurrenceDays ToDays(DayOfWeek dayOfWeek)
        {
            return (RecurrenceDays)(1 << (int)dayOfWeek);
        }

        private static bool Matches(RecurrenceDays mask, DayOfWeek dayOfWeek)
        {
            return (mask & ToDays(dayOfWeek)) != 0;
        }
    }

    /// <summary>
    /// Keeps the pattern and the exceptions (changed or removed occurrences) of a recurring appointment.
    /// </summary>
    public interface IRecurrenceRule
    {
        RecurrencePattern Pattern { get; set; }

        IList<IExceptionOccurrence> Exceptions { get; }

        IRecurrenceRule Copy();
    }

    /// <summary>
    /// An occurrence that was changed (it has its own appointment) or removed (it has none).
    /// </summary>
    public interface IExceptionOccurrence : ICopyable<IExceptionOccurrence>
    {
        DateTime ExceptionDate { get; set; }

        IAppointment Appointment { get; set; }
    }

    public class ExceptionOccurrence : IExceptionOccurrence
    {
        public DateTime ExceptionDate { get; set; }

        public IAppointment Appointment { get; set; }

        public IExceptionOccurrence Copy()
        {
            var copy = new ExceptionOccurrence();
            copy.CopyFrom(this);
            return copy;
        }

        public void CopyFrom(IExceptionOccurrence other)
        {
            ExceptionDate = other.ExceptionDate;
            Appointment = other.Appointment?.Copy();
        }
    }

    public class RecurrenceRule : IRecurrenceRule
    {
        public RecurrenceRule()
        {
            Exceptions = new List<IExceptionOccurrence>();
        }

        public RecurrenceRule(RecurrencePattern pattern)
            : this()
        {
            Pattern = pattern;
        }

        public RecurrencePattern Pattern { get; set; }

        public IList<IExceptionOccurrence> Exceptions { get; private set; }

        public IRecurrenceRule Copy()
        {
            var copy = new RecurrenceRule(Pattern?.Copy());
            foreach (var exception in Exceptions)
            {
                copy.Exceptions.Add(exception.Copy());
            }
            return copy;
        }
    }
}

namespace Telerik.Windows.Controls.ScheduleView.ICalendar
{
    /// <summary>
    /// Reads and writes recurrence patterns as iCalendar RRULE text (FREQ, INTERVAL, COUNT, UNTIL, BYDAY,
    /// BYMONTHDAY, BYMONTH, WKST).
    /// </summary>
    public static class RecurrencePatternHelper
    {
        private static readonly string[] DayCodes = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };

        public static bool TryParseRecurrencePattern(string patternString, out RecurrencePattern recurrencePattern)
        {
            recurrencePattern = null;
            if (string.IsNullOrWhiteSpace(patternString))
                return false;

            var text = patternString.Trim();
            if (text.StartsWith("RRULE:", StringComparison.OrdinalIgnoreCase))
                text = text.Substring("RRULE:".Length);

            var pattern = new RecurrencePattern();
            var hasFrequency = false;
            foreach (var part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = part.IndexOf('=');
                if (separator <= 0)
                    return false;
                var name = part.Substring(0, separator).Trim().ToUpperInvariant();
                var value = part.Substring(separator + 1).Trim();

                switch (name)
                {
                    case "FREQ":
                        if (!Enum.TryParse(value, true, out RecurrenceFrequency frequency) || frequency == RecurrenceFrequency.None)
                            return false;
                        pattern.Frequency = frequency;
                        hasFrequency = true;
                        break;
                    case "INTERVAL":
                        if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var interval) || interval < 1)
                            return false;
                        pattern.Interval = interval;
                        break;
                    case "COUNT":
                        if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var count) || count < 1)
                            return false;
                        pattern.MaxOccurrences = count;
                        break;
                    case "UNTIL":
                        if (!TryParseDate(value, out var until))
                            return false;
                        pattern.RecursUntil = until;
                        break;
                    case "BYDAY":
                        foreach (var day in value.Split(','))
                        {
                            var code = day.Trim().ToUpperInvariant();
                            if (code.Length < 2)
                                return false;
                            var index = Array.IndexOf(DayCodes, code.Substring(code.Length - 2));
                            if (index < 0)
                                return false;
                            if (code.Length > 2)
                            {
                                if (!int.TryParse(code.Substring(0, code.Length - 2), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var ordinal))
                                    return false;
                                pattern.DayOrdinal = ordinal;
                            }
                            pattern.DaysOfWeekMask |= RecurrencePattern.ToDays((DayOfWeek)index);
                        }
                        break;
                    case "BYSETPOS":
                        if (!int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var position))
                            return false;
                        pattern.DayOrdinal = position;
                        break;
                    case "BYMONTHDAY":
                        if (!int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var dayOfMonth))
                            return false;
                        pattern.DayOfMonth = dayOfMonth;
                        break;
                    case "BYMONTH":
                        if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var month) || month < 1 || month > 12)
                            return false;
                        pattern.MonthOfYear = month;
                        break;
                    case "WKST":
                        var weekStart = Array.IndexOf(DayCodes, value.ToUpperInvariant());
                        if (weekStart < 0)
                            return false;
                        pattern.FirstDayOfWeek = (DayOfWeek)weekStart;
                        break;
                    default:
                        return false;
                }
            }

            if (!hasFrequency)
                return false;
            recurrencePattern = pattern;
            return true;
        }

        /// <summary>
        /// The RRULE text of the pattern, e.g. "FREQ=WEEKLY;BYDAY=MO,WE;COUNT=10".
        /// </summary>
        public static string RecurrencePatternToString(RecurrencePattern pattern)
        {
            if (pattern == null)
                throw new ArgumentNullException(nameof(pattern));

            var parts = new List<string> { "FREQ=" + pattern.Frequency.ToString().ToUpperInvariant() };
            if (pattern.Interval > 1)
                parts.Add("INTERVAL=" + pattern.Interval.ToString(CultureInfo.InvariantCulture));
            if (pattern.MaxOccurrences.HasValue)
                parts.Add("COUNT=" + pattern.MaxOccurrences.Value.ToString(CultureInfo.InvariantCulture));
            else if (pattern.RecursUntil.HasValue)
                parts.Add("UNTIL=" + FormatDate(pattern.RecursUntil.Value));

            if (pattern.DaysOfWeekMask != RecurrenceDays.None)
            {
                var ordinal = pattern.DayOrdinal.HasValue && pattern.DayOrdinal.Value != 0 ? pattern.DayOrdinal.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
                var days = Enumerable.Range(0, 7)
                    .Where(d => (pattern.DaysOfWeekMask & RecurrencePattern.ToDays((DayOfWeek)d)) != 0)
                    .Select(d => ordinal + DayCodes[d]);
                parts.Add("BYDAY=" + string.Join(",", days));
            }
            if (pattern.DayOfMonth.HasValue)
                parts.Add("BYMONTHDAY=" + pattern.DayOfMonth.Value.ToString(CultureInfo.InvariantCulture));
            if (pattern.MonthOfYear.HasValue)
                parts.Add("BYMONTH=" + pattern.MonthOfYear.Value.ToString(CultureInfo.InvariantCulture));
            if (pattern.FirstDayOfWeek.HasValue)
                parts.Add("WKST=" + DayCodes[(int)pattern.FirstDayOfWeek.Value]);

            return string.Join(";", parts);
        }

        private static string FormatDate(DateTime value)
        {
            if (value.Kind == DateTimeKind.Utc)
                return value.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
            return value.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
        }

        private static bool TryParseDate(string value, out DateTime date)
        {
            var formats = new[] { "yyyyMMdd'T'HHmmss'Z'", "yyyyMMdd'T'HHmmss", "yyyyMMdd" };
            if (DateTime.TryParseExact(value, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                if (value.EndsWith("Z", StringComparison.OrdinalIgnoreCase))
                    date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
                return true;
            }
            return false;
        }
    }
}
