/*
 * Turns a schedule calendar of hour columns, rows and cell values into lists of hour/value-text
 * entries for one date. There is one generator per calendar type (daily, weekly, monthly, even/odd
 * day, cyclic, advanced), plus layout overloads that also give each entry an X position. Every
 * generator caps the columns at MaximumScheduleColumn and renders a missing cell as empty text.
 * Advanced calendars take two steps: GenerateAdvancedCalendarDictionary expands the rows into a
 * day-index map, and the caller passes that map to GenerateAdvancedCalendarEntries, which wraps
 * dates with GetAdvancedCalendarDaysCount. The other methods validate calendars, compare two of
 * them and convert them to and from JSON.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.ObjectBuilder2;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Printing.Data;

namespace Pharmacy.DataContract.Prescription
{
    public static class HoaCalendarDataContractExtensions
    {
        /// <summary>
        /// Upper bound on how many columns any generator reads; columns past the twelfth are
        /// dropped. Methods that sort before Take keep the twelve earliest hours.
        /// </summary>
        public const int MaximumScheduleColumn = 12;

        /// <summary>
        /// The signed gap from hoaCalendar.StartDate to startDate, wrapped into the cycle, so a
        /// schedule start before or after hoaCalendar.StartDate shifts the cycle backward or
        /// forward. Example: a calendar with 4 rows starting on the 10th with a window starting on
        /// the 7th or the 13th gives 1 or 3.
        /// </summary>
        private static int GetCycleDayOffset(HoaCalendarDataContract hoaCalendar, DateTime startDate)
        {
            int diffDay = (startDate.Date - hoaCalendar.StartDate.Date).Days;
            if (hoaCalendar.Rows.Count > 0)
            {
                // C# % keeps the sign of the dividend, so the remainder is shifted by Count and
                // taken again to land in 0..Count-1. With 4 rows, -3 gives -3, then 1, then 1.
                // With no rows the signed day difference is returned unwrapped.
                diffDay = (diffDay % hoaCalendar.Rows.Count + hoaCalendar.Rows.Count) % hoaCalendar.Rows.Count;
            }

            return diffDay;
        }

        /// <summary>
        /// Maps an hour to one of four period slots, 0 to 3, by testing morning, noon, dinner and
        /// night in that order. The first matching period wins, so an hour inside two overlapping
        /// periods gets the earlier slot. An hour in no period falls back to slot 0.
        /// </summary>
        private static int GetColumnFromHour(TimeSpan hour, GroupDataContract group, HoaCalendarDefinitionDataContract hoaCalendarDefinition)
        {
            if (HoaTimeHelper.IsHourDuringMorning(hoaCalendarDefinition, group, hour))
            {
                return 0;
            }

            if (HoaTimeHelper.IsHourDuringNoon(hoaCalendarDefinition, group, hour))
            {
                return 1;
            }

            if (HoaTimeHelper.IsHourDuringDinner(hoaCalendarDefinition, group, hour))
            {
                return 2;
            }

            if (HoaTimeHelper.IsHourDuringNight(hoaCalendarDefinition, group, hour))
            {
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// Builds the entries for currentDate in a layout with X positions. Continuous
        /// administration places each column in the period slot of its hour. Condensed mode instead
        /// packs only cells with a value into consecutive X starting at condensedX. Other
        /// administration types give each hour its own X in sequence, taken from
        /// hoaDistinctCalendarHourValues when it has items and otherwise from the calendar's
        /// columns. Weekly calendars match the row for currentDate's weekday; every other type
        /// takes the first value with the column's hour from any row.
        /// </summary>
        public static List<HoaCalendarEntry> GenerateCalendarEntries(this HoaCalendarDataContract hoaCalendar, AdministrationType administrationType,
            List<TimeSpan> hoaDistinctCalendarHourValues, DateTime currentDate, GroupDataContract group, HoaCalendarDefinitionDataContract hoaCalendarDefinition, 
            bool isCondensed = false, int condensedX = 0, CompliancePackCellsDispositionType? cellsDispositionType = null)
        {
            var entryValues = new List<HoaCalendarEntry>();
            // Starting X for the non-continuous branches. In condensed mode condensedX 6 gives 2;
            // outside condensed mode it is 0.
            int x = isCondensed ? condensedX % 4 : 0;

            if (administrationType == AdministrationType.Continuous)
            {
                int condensedCol = 0;
                // Columns are sorted by hour before the cap, so the twelve earliest hours are
                // kept.
                hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).ForEach(column =>
                {
                    HoaCalendarValue value;
                    if (hoaCalendar.Type == HoaCalendarType.Weekly)
                    {
                        // DayOfWeek runs from Sunday as 0 to Saturday as 6, and weekly rows are
                        // matched on those RowIndex values.
                        int dayIndex = (int)CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(currentDate);
                        value = hoaCalendar.Values.FirstOrDefault(value1 =>
                            value1.Column.Hour == column.Hour &&
                            value1.Row.RowIndex == dayIndex);
                    }
                    else
                    {
                        // Rows are ignored here: the first cell with this hour from any row is
                        // used.
                        value = hoaCalendar.Values.FirstOrDefault(
                            value1 => value1.Column.Hour == column.Hour);
                    }
                    // Period slot of the hour, 0 to 3. It is the X in the full layout and is
                    // replaced by the packed position in condensed mode.
                    int c = GetColumnFromHour(column.Hour, group, hoaCalendarDefinition);
                    if (isCondensed)
                    {
                        // Condensed mode adds only cells that exist and hold a value, so empty
                        // hours take no position. Example: condensedX 4 with values at two of
                        // three hours gives X 4 and 5. In this branch condensedX is used as given,
                        // not reduced modulo 4.
                        if (value?.Value != null)
                        {
                            c = condensedX + condensedCol;
                            condensedCol++;
                            entryValues.Add(new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = value.Value.GetValueOrDefault().ToString(),
                                X = c
                            });
                        }
                    }
                    else
                    {
                        // Every column yields an entry in the full layout, with empty text when no
                        // cell matches. Columns whose hours fall in the same period slot get the
                        // same X.
                        entryValues.Add(value == null
                        ? new HoaCalendarEntry
                        {
                            Hour = column.Hour,
                            Value = string.Empty,
                            X = c
                        }
                        : new HoaCalendarEntry
                        {
                            Hour = column.Hour,
                            Value = value.Value.ToString(),
                            X = c
                        });
                    }
                });
            }
            else
            {
                // Caller-supplied hours take precedence over the calendar's own columns. They are
                // sorted ascending, and each advances X by one whether or not a cell matches, so
                // an hour's X depends only on its rank in the list.
                if (hoaDistinctCalendarHourValues != null && hoaDistinctCalendarHourValues.Count > 0)
                {
                    hoaDistinctCalendarHourValues.OrderBy(h => h).ForEach(hour =>
                    {
                        HoaCalendarValue value;
                        if (hoaCalendar.Type == HoaCalendarType.Weekly)
                        {
                            int dayIndex = (int)CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(currentDate);
                            value = hoaCalendar.Values.FirstOrDefault(value1 =>
                                value1.Column.Hour == hour &&
                                value1.Row.RowIndex == dayIndex);
                        }
                        else
                        {
                            value = hoaCalendar.Values.FirstOrDefault(
                                value1 => value1.Column.Hour == hour);
                        }

                        entryValues.Add(value == null
                            ? new HoaCalendarEntry
                            {
                                Hour = hour,
                                Value = string.Empty,
                                X = x
                            }
                            : new HoaCalendarEntry
                            {
                                Hour = hour,
                                Value = value.Value.ToString(),
                                X = x
                            });
                        x++;
                    });
                }
                else
                {
                    // Without a supplied hour list the columns are used in their stored order, not
                    // sorted by hour, and at most twelve of them.
                    hoaCalendar.Columns.Take(MaximumScheduleColumn).ForEach(column =>
                    {
                        HoaCalendarValue value;
                        if (hoaCalendar.Type == HoaCalendarType.Weekly)
                        {
                            int dayIndex = (int)CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(currentDate);
                            value = hoaCalendar.Values.FirstOrDefault(value1 =>
                                value1.Column.Hour == column.Hour &&
                                value1.Row.RowIndex == dayIndex);
                        }
                        else
                        {
                            value = hoaCalendar.Values.FirstOrDefault(
                                value1 => value1.Column.Hour == column.Hour);
                        }

                        entryValues.Add(value == null
                            ? new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = string.Empty,
                                X = x
                            }
                            : new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = value.Value.ToString(),
                                X = x
                            });
                        x++;
                    });
                }
            }
            return entryValues;
        }

        /// <summary>
        /// Cyclic counterpart of GenerateCalendarEntries with the same layout rules; the row is
        /// picked by position in the cycle rather than by weekday. The position is the days from
        /// startDate to currentDate plus startDate's offset within the cycle, modulo the row count,
        /// so the calendar needs at least one row. Example: 4 rows, calendar starting on day 10,
        /// startDate day 13 and currentDate day 15 give offset 3 and (2 + 3) % 4 = row 1.
        /// </summary>
        public static List<HoaCalendarEntry> GenerateCyclicCalendarEntries(this HoaCalendarDataContract hoaCalendar,
            AdministrationType administrationType, List<TimeSpan> hoaDistinctCalendarHourValues, DateTime startDate, DateTime currentDate, 
            GroupDataContract group, HoaCalendarDefinitionDataContract hoaCalendarDefinition, bool isCondensed = false, int condensedX = 0)
        {
            var entryValues = new List<HoaCalendarEntry>();
            int x = isCondensed ? condensedX % 4 : 0;
            int diffDay = GetCycleDayOffset(hoaCalendar, startDate);
            if (administrationType == AdministrationType.Continuous)
            {
                int condensedCol = 0;
                hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).ForEach(column =>
                {
                    int cycleIndex = ((currentDate.Date - startDate.Date).Days + diffDay) % hoaCalendar.Rows.Count;
                    var value = hoaCalendar.Values.FirstOrDefault(
                        value1 => (value1.Column.Hour == column.Hour && value1.Row.RowIndex == cycleIndex));
                    int c = GetColumnFromHour(column.Hour, group, hoaCalendarDefinition);
                    if (isCondensed)
                    {
                        if (value?.Value != null)
                        {
                            c = condensedX + condensedCol;
                            condensedCol++;
                            entryValues.Add(new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = value.Value.ToString(),
                                X = c
                            });
                        }
                    }
                    else
                    {
                        entryValues.Add(value == null
                            ? new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = string.Empty,
                                X = c
                            }
                            : new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = value.Value.ToString(),
                                X = c
                            });
                    }
                });
            }
            else
            {
                if (hoaDistinctCalendarHourValues != null && hoaDistinctCalendarHourValues.Count > 0)
                {
                    // Here the supplied hours keep the order they were passed in; they are not
                    // sorted as in GenerateCalendarEntries.
                    hoaDistinctCalendarHourValues.ForEach(hour =>
                    {
                        int cycleIndex = ((currentDate.Date - startDate.Date).Days + diffDay) % hoaCalendar.Rows.Count;
                        var value = hoaCalendar.Values.FirstOrDefault(
                            value1 => value1.Column.Hour == hour && value1.Row.RowIndex == cycleIndex);

                        entryValues.Add(value == null
                            ? new HoaCalendarEntry
                            {
                                Hour = hour,
                                Value = string.Empty,
                                X = x
                            }
                            : new HoaCalendarEntry
                            {
                                Hour = hour,
                                Value = value.Value.ToString(),
                                X = x
                            });
                        x++;
                    });
                }
                else
                {
                    hoaCalendar.Columns.Take(MaximumScheduleColumn).ForEach(column =>
                    {
                        int cycleIndex = ((currentDate.Date - startDate.Date).Days + diffDay) % hoaCalendar.Rows.Count;
                        var value = hoaCalendar.Values.FirstOrDefault(
                            value1 => value1.Column.Hour == column.Hour && value1.Row.RowIndex == cycleIndex);

                        entryValues.Add(value == null
                            ? new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = string.Empty,
                                X = x
                            }
                            : new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = value.Value.ToString(),
                                X = x
                            });
                        x++;
                    });
                }
            }
             return entryValues;
        }

        /// <summary>
        /// Advanced-calendar counterpart of GenerateCalendarEntries with the same layout rules,
        /// reading cells from calenderValueDictionary, the day-index map built by
        /// GenerateAdvancedCalendarDictionary. The day index is the days since the calendar's
        /// StartDate modulo the total of all row cycle lengths. Example: a total of 5 days with
        /// currentDate 7 days after StartDate gives day 2. GetAdvancedCalendarDaysCount throws
        /// unless the calendar is Advanced.
        /// </summary>
        public static List<HoaCalendarEntry> GenerateAdvancedCalendarEntries(this HoaCalendarDataContract hoaCalendar, Dictionary<int, List<Tuple<TimeSpan, string>>> calenderValueDictionary,
            AdministrationType administrationType, List<TimeSpan> hoaDistinctCalendarHourValues, DateTime currentDate, GroupDataContract group, HoaCalendarDefinitionDataContract hoaCalendarDefinition, 
            bool isCondensed = false, int condensedX = 0)
        {
            var entryValues = new List<HoaCalendarEntry>();
            var calendarDaysCount = GetAdvancedCalendarDaysCount(hoaCalendar);
            var dayIndex = (currentDate.Date - hoaCalendar.StartDate.Date).Days % calendarDaysCount;
            // Shared by every iteration. Because dayIndex is fixed for the call, it is either
            // reassigned on each column or stays null for all of them when the map lacks the day,
            // in which case every entry is empty.
            Tuple<TimeSpan, string> findValue = null;
            int x = isCondensed ? condensedX % 4 : 0;
            if (administrationType == AdministrationType.Continuous)
            {
                int condensedCol = 0;
                hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).ForEach(column =>
                {
                    if (calenderValueDictionary.ContainsKey(dayIndex))
                    {
                        findValue = calenderValueDictionary[dayIndex].FirstOrDefault(value => value.Item1 == column.Hour);
                    }
                    int c = GetColumnFromHour(column.Hour, group, hoaCalendarDefinition);
                    if (isCondensed)
                    {
                        // Condensed mode skips hours with no tuple or with empty value text.
                        if (findValue != null && !string.IsNullOrEmpty(findValue.Item2))
                        {
                            c = condensedX + condensedCol;
                            condensedCol++;
                            entryValues.Add(new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = findValue.Item2,
                                X = c
                            });
                        }
                    }
                    else
                    {
                        entryValues.Add(findValue == null
                            ? new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = string.Empty,
                                X = c
                            }
                            : new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = findValue.Item2,
                                X = c
                            });
                    }
                });
            }
            else
            {
                if (hoaDistinctCalendarHourValues != null && hoaDistinctCalendarHourValues.Count > 0)
                {
                    hoaDistinctCalendarHourValues.ForEach(hour =>
                    {
                        if (calenderValueDictionary.ContainsKey(dayIndex))
                        {
                            findValue = calenderValueDictionary[dayIndex].FirstOrDefault(value => value.Item1 == hour);
                        }

                        entryValues.Add(findValue == null
                            ? new HoaCalendarEntry
                            {
                                Hour = hour,
                                Value = string.Empty,
                                X = x
                            }
                            : new HoaCalendarEntry
                            {
                                Hour = hour,
                                Value = findValue.Item2,
                                X = x
                            });
                        x++;
                    });
                }
                else
                {
                    hoaCalendar.Columns.Take(MaximumScheduleColumn).ForEach(column =>
                    {
                        if (calenderValueDictionary.ContainsKey(dayIndex))
                        {
                            findValue = calenderValueDictionary[dayIndex].FirstOrDefault(value => value.Item1 == column.Hour);
                        }

                        entryValues.Add(findValue == null
                            ? new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = string.Empty,
                                X = x
                            }
                            : new HoaCalendarEntry
                            {
                                Hour = column.Hour,
                                Value = findValue.Item2,
                                X = x
                            });
                        x++;
                    });
                }
            }
            return entryValues;
        }

        /// <summary>
        /// Even/odd-day calendars apply the same cells on every matching day. Parity comes only
        /// from the day of the month, so the 31st and the following 1st are both odd days. Returns
        /// nothing past EndDate; otherwise one pair per defined column, with empty text on
        /// non-matching days or when EvenOddDay is unset.
        /// </summary>
        public static List<KeyValuePair<TimeSpan, string>> GenerateEvenOddDayCalendarEntries(
            this HoaCalendarDataContract hoaCalendar,
            DateTime currentDate)
        {

            if (hoaCalendar.Type != HoaCalendarType.EvenOddDay)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.EvenOddDay");
            }

            var entryValues = new List<KeyValuePair<TimeSpan, string>>();
            // EvenOddDay must be set and must match the parity of currentDate.Day: day 14 matches
            // EvenDay, day 15 does not.
            var dayHasValue = hoaCalendar.EvenOddDay.HasValue && ((hoaCalendar.EvenOddDay == HoaCalendarEvenOddDay.EvenDay && currentDate.Day % 2 == 0) || (hoaCalendar.EvenOddDay == HoaCalendarEvenOddDay.OddDay && currentDate.Day % 2 != 0));
            if (hoaCalendar.EndDate != null)
            {
                if (currentDate.Date > hoaCalendar.EndDate.Value.Date)
                {
                    return entryValues;
                }
            }

            // Take runs before Where, so only defined columns among the twelve earliest hours are
            // returned. The Where also guarantees that each remaining column has at least one
            // value.
            hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).Where(column => hoaCalendar.Values.Any(value => value.Column.Hour == column.Hour)).ToList().ForEach(column =>
            {
                var value = hoaCalendar.Values.FirstOrDefault(
                    value1 => value1.Column.Hour == column.Hour);

                // Since every column left after the filter has a value, dayHasValue alone decides
                // between the value text and empty text.
                entryValues.Add((value != null & dayHasValue)
                    ? new KeyValuePair<TimeSpan, string>(column.Hour, value.Value.ToString())
                    : new KeyValuePair<TimeSpan, string>(column.Hour, string.Empty));
            });

            return entryValues;
        }

        /// <summary>
        /// Daily calendars give the same cells every day. Each defined column, sorted by hour and
        /// capped at twelve, pairs with the first value of its hour from any row. Only EndDate
        /// limits the date range; dates before StartDate are not checked.
        /// </summary>
        public static List<KeyValuePair<TimeSpan, string>> GenerateDailyCalendarEntries(
            this HoaCalendarDataContract hoaCalendar,
            DateTime currentDate)
        {

            if (hoaCalendar.Type != HoaCalendarType.Daily)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.Daily");
            }

            var entryValues = new List<KeyValuePair<TimeSpan, string>>();
            if (hoaCalendar.EndDate != null)
            {
                if (currentDate.Date > hoaCalendar.EndDate.Value.Date)
                {
                    return entryValues;
                }
            }

            hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).Where(column => hoaCalendar.Values.Any(value => value.Column.Hour == column.Hour)).ToList().ForEach(column =>
            {
                var value = hoaCalendar.Values.FirstOrDefault(
                    value1 => value1.Column.Hour == column.Hour);

                entryValues.Add(value == null
                    ? new KeyValuePair<TimeSpan, string>(column.Hour, string.Empty)
                    : new KeyValuePair<TimeSpan, string>(column.Hour, value.Value.ToString()));
            });

            return entryValues;
        }

        /// <summary>
        /// Same lookup as the daily variant. currentDate is compared only against EndDate and plays
        /// no part in choosing the cell, so the result is the same for every date up to EndDate.
        /// </summary>
        public static List<KeyValuePair<TimeSpan, string>> GenerateMonthlyCalendarEntries(
            this HoaCalendarDataContract hoaCalendar,
            DateTime currentDate)
        {

            if (hoaCalendar.Type != HoaCalendarType.Monthly)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.Monthly");
            }

            var entryValues = new List<KeyValuePair<TimeSpan, string>>();
            if (hoaCalendar.EndDate != null)
            {
                if (currentDate.Date > hoaCalendar.EndDate.Value.Date)
                {
                    return entryValues;
                }
            }

            hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).Where(column => hoaCalendar.Values.Any(value => value.Column.Hour == column.Hour)).ToList().ForEach(column =>
            {
                var value = hoaCalendar.Values.FirstOrDefault(
                    value1 => value1.Column.Hour == column.Hour);

                entryValues.Add(value == null
                    ? new KeyValuePair<TimeSpan, string>(column.Hour, string.Empty)
                    : new KeyValuePair<TimeSpan, string>(column.Hour, value.Value.ToString()));
            });

            return entryValues;
        }

        /// <summary>
        /// Weekly calendars keep one row per weekday. Each defined column pairs with the cell in
        /// the row whose RowIndex equals currentDate's DayOfWeek value, Sunday 0 to Saturday 6, or
        /// with empty text if that row has no cell at that hour.
        /// </summary>
        public static List<KeyValuePair<TimeSpan, string>> GenerateWeeklyCalendarEntries(
            this HoaCalendarDataContract hoaCalendar,
            DateTime currentDate)
        {

            if (hoaCalendar.Type != HoaCalendarType.Weekly)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.Weekly");
            }

            var entryValues = new List<KeyValuePair<TimeSpan, string>>();
            if (hoaCalendar.EndDate != null)
            {
                if (currentDate.Date > hoaCalendar.EndDate.Value.Date)
                {
                    return entryValues;
                }
            }

            hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).Where(column => hoaCalendar.Values.Any(value => value.Column.Hour == column.Hour)).ToList().ForEach(column =>
            {
                int dayIndex = (int)CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(currentDate);
                var value = hoaCalendar.Values.FirstOrDefault(
                    value1 => value1.Column.Hour == column.Hour && value1.Row.RowIndex == dayIndex);

                entryValues.Add(value == null
                    ? new KeyValuePair<TimeSpan, string>(column.Hour, string.Empty)
                    : new KeyValuePair<TimeSpan, string>(column.Hour, value.Value.ToString()));
            });

            return entryValues;
        }

        /// <summary>
        /// Expands an Advanced calendar into a map from day index to that day's (hour, value text)
        /// pairs. Rows are walked by ascending RowIndex, and each adds CycleLength consecutive days
        /// carrying all of its cells. Example: row 0 with CycleLength 2 and row 1 with CycleLength
        /// 3 give keys 0 and 1 holding row 0's cells and keys 2, 3 and 4 holding row 1's. A row
        /// with zero CycleLength adds no keys.
        /// </summary>
        public static Dictionary<int, List<Tuple<TimeSpan, string>>> GenerateAdvancedCalendarDictionary(
            this HoaCalendarDataContract hoaCalendar)
        {

            if (hoaCalendar.Type != HoaCalendarType.Advanced)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.Advanced");
            }

            var dictValues = new Dictionary<int, List<Tuple<TimeSpan, string>>>();
            var startDateTime = hoaCalendar.StartDate.Date;
            var previousRowIndex = 0;
            var previousRowCycleLength = 0;
            var dayIndex = 0;
            foreach (var calendarRow in hoaCalendar.Rows.OrderBy(r => r.RowIndex))
            {
                if (previousRowIndex != calendarRow.RowIndex)
                {
                    startDateTime = startDateTime.AddDays(previousRowCycleLength);
                }
                var values = hoaCalendar.Values.Where(value => value.Row.RowIndex == calendarRow.RowIndex).ToList();
                for (var i = 0; i < calendarRow.CycleLength; i++)
                {
                    // Every day gets a key even when its row has no cells, so the keys run from 0
                    // to the total cycle length minus one with no gaps.
                    if (!dictValues.ContainsKey(dayIndex))
                    {
                        dictValues.Add(dayIndex, new List<Tuple<TimeSpan, string>>());
                    }

                    if (values.Any())
                    {
                        values.ForEach(value =>
                        {
                            dictValues[dayIndex].Add(new Tuple<TimeSpan, string>(value.Column.Hour, value.Value.ToString()));
                        });
                    }

                    dayIndex++;
                }

                previousRowCycleLength = calendarRow.CycleLength;
                previousRowIndex = calendarRow.RowIndex;
            }
            return dictValues;
        }

        /// <summary>
        /// Number of days in one pass of an Advanced calendar, the sum of all row cycle lengths.
        /// Aggregate without a seed throws InvalidOperationException when the calendar has no rows.
        /// </summary>
        public static int GetAdvancedCalendarDaysCount(this HoaCalendarDataContract hoaCalendar)
        {
            if (hoaCalendar.Type != HoaCalendarType.Advanced)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.Advanced");
            }

            return hoaCalendar.Rows.Select(row => row.CycleLength).Aggregate((totalDaysCount, nextCycleLength) => nextCycleLength + totalDaysCount);
        }

        /// <summary>
        /// Advanced lookup without layout positions. Returns nothing past EndDate; otherwise one
        /// pair per defined column among the twelve earliest hours, read from the day-index map. A
        /// total cycle length of zero makes the modulo divide by zero.
        /// </summary>
        public static List<KeyValuePair<TimeSpan, string>> GenerateAdvancedCalendarEntries(
            this HoaCalendarDataContract hoaCalendar,
            Dictionary<int, List<Tuple<TimeSpan, string>>> calenderValueDictionary,
            DateTime currentDate)
        {

            if (hoaCalendar.Type != HoaCalendarType.Advanced)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.Advanced");
            }

            var entryValues = new List<KeyValuePair<TimeSpan, string>>();
            var calendarDaysCount = GetAdvancedCalendarDaysCount(hoaCalendar);
            if (hoaCalendar.EndDate != null)
            {
                if (currentDate.Date > hoaCalendar.EndDate.Value.Date)
                {
                    return entryValues;
                }
            }

            hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).Where(column => hoaCalendar.Values.Any(value => value.Column.Hour == column.Hour)).ToList().ForEach(column =>
            {
                Tuple<TimeSpan, string> findValue = null;
                // Days since StartDate wrapped into the cycle: with a total of 5 days, 12 days
                // after StartDate reads day 2.
                var dayIndex = (currentDate.Date - hoaCalendar.StartDate.Date).Days % calendarDaysCount;
                if (calenderValueDictionary.ContainsKey(dayIndex))
                {
                    findValue = calenderValueDictionary[dayIndex].FirstOrDefault(value => value.Item1 == column.Hour);
                }

                entryValues.Add(findValue == null
                    ? new KeyValuePair<TimeSpan, string>(column.Hour, string.Empty)
                    : new KeyValuePair<TimeSpan, string>(column.Hour, findValue.Item2));
            });

            return entryValues;
        }

        /// <summary>
        /// Cyclic variant without layout positions; throws unless the calendar is Cyclic and
        /// returns nothing past EndDate.
        /// </summary>
        public static List<KeyValuePair<TimeSpan, string>> GenerateCyclicCalendarEntries(
            this HoaCalendarDataContract hoaCalendar,
            DateTime startDate,
            DateTime currentDate)
        {

            if (hoaCalendar.Type != HoaCalendarType.Cyclic)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.Cyclic");
            }

            var entryValues = new List<KeyValuePair<TimeSpan, string>>();
            if (hoaCalendar.EndDate != null)
            {
                if (currentDate.Date > hoaCalendar.EndDate.Value.Date)
                {
                    return entryValues;
                }
            }

            // The cycle position is the days since startDate plus the cycle offset of startDate,
            // taken modulo the row count. No rows means a divide by zero.
            var diffDay = GetCycleDayOffset(hoaCalendar, startDate);
            hoaCalendar.Columns.OrderBy(column => column.Hour).Take(MaximumScheduleColumn).Where(column => hoaCalendar.Values.Any(value => value.Column.Hour == column.Hour)).ToList().ForEach(column =>
            {
                int cycleIndex = ((currentDate.Date - startDate.Date).Days + diffDay) % hoaCalendar.Rows.Count;
                var value = hoaCalendar.Values.FirstOrDefault(
                    value1 => (value1.Column.Hour == column.Hour && value1.Row.RowIndex == cycleIndex));

                entryValues.Add(value == null
                    ? new KeyValuePair<TimeSpan, string>(column.Hour, string.Empty)
                    : new KeyValuePair<TimeSpan, string>(column.Hour, value.Value.ToString()));
            });

            return entryValues;
        }

        /// <summary>
        /// Gets all defined Hoa Calendar columns in ascending order (1st shift to x shifts)
        /// </summary>
        public static HoaCalendarColumn[] GetColumnsForDefinedValues(this HoaCalendarDataContract hoaCalendar)
        {
            // The filter and Distinct run first. Take then keeps the first twelve in stored order,
            // and only those are sorted by hour. Distinct uses the column type's own equality.
            return
                hoaCalendar.Columns.Where(
                    column => hoaCalendar.Values.Any(value => value.Column.Hour == column.Hour))
                    .Distinct()
                    .Take(MaximumScheduleColumn)
                    .OrderBy(h => h.Hour)
                    .ToArray();
        }


        /// <summary>
        /// Gets the TimeSpan values for all defined Hoa Calendar columns in asecending order (1st shift to x shifts)
        /// </summary>
        public static TimeSpan[] GetHoursForDefinedValues(this HoaCalendarDataContract hoaCalendar)
        {
            return GetColumnsForDefinedValues(hoaCalendar).Select(h => h.Hour).ToArray();
        }

        /// <summary>
        /// A null calendar is invalid. An Advanced calendar is valid when its rows have a positive
        /// total cycle length, and its values are not checked. Every other type is valid when its
        /// values have a positive sum, and its cycle lengths are not checked.
        /// </summary>
        public static bool IsHoaCalendarValid(this HoaCalendarDataContract hoaCalendarDataContract)
        {
            if (hoaCalendarDataContract == null)
            {
                return false;
            }
            if (hoaCalendarDataContract.Type != HoaCalendarType.Advanced && !hoaCalendarDataContract.IsHoaCalendarValuesValid())
            {
                return false;
            }
            if (hoaCalendarDataContract.Type == HoaCalendarType.Advanced && !hoaCalendarDataContract.IsHoaCalendarCycleLengthsValid())
            {
                return false;
            }
            return true;
        }

        public static bool IsHoaCalendarCycleLengthsValid(this HoaCalendarDataContract hoaCalendarDataContract)
        {
            if (hoaCalendarDataContract == null)
            {
                return false;
            }
            
            if (hoaCalendarDataContract.Rows == null || hoaCalendarDataContract.Rows.Count == 0)
            {
                return false;
            }

            // Enumerable.Sum over int is checked and throws OverflowException on overflow.
            // Negative lengths lower the total.
            return hoaCalendarDataContract.Rows.Sum(row => row.CycleLength) > 0;
        }

        public static bool IsHoaCalendarValuesValid(this HoaCalendarDataContract hoaCalendarDataContract)
        {
            if (hoaCalendarDataContract == null)
            {
                return false;
            }
            
            if (hoaCalendarDataContract.Values == null || hoaCalendarDataContract.Values.Count == 0)
            {
                return false;
            }
        
            // Sum over nullable values skips nulls, so a calendar whose values are all null or
            // zero fails. Example: cells 0, null and 2 sum to 2 and pass.
            return hoaCalendarDataContract.Values.Sum(value => value.Value) > 0; 
        }
        
         /// <summary>
         /// Last day of one pass of an Advanced calendar: StartDate plus the total cycle length
         /// minus one, so 5 days from day 1 end on day 5. The time of day of StartDate is kept
         /// because AddDays works on StartDate, not on its Date.
         /// </summary>
         public static DateTime GetAdvancedHoaCalendarLastDay(
            this HoaCalendarDataContract hoaCalendarDataContract)
        {

            if (hoaCalendarDataContract.Type != HoaCalendarType.Advanced)
            {
                throw new InvalidOperationException("HoaCalendarDataContract is not of type HoaCalendarType.Advanced");
            }

            return hoaCalendarDataContract.StartDate.AddDays(GetAdvancedCalendarDaysCount(hoaCalendarDataContract) - 1);
        }

        /// <summary>
        /// Two non-null calendars must first agree on StartDate and EndDate, compared by date only,
        /// on CompliancePackInstructions and on EvenOddDay. After that their values decide: both
        /// Values null, or CompareTo returning 0.
        /// </summary>
        public static bool IsSameHoaCalendar(this HoaCalendarDataContract hoaCalendar, HoaCalendarDataContract otherHoaCalendar)
        {
            if (hoaCalendar != null && otherHoaCalendar != null)
            {
                if (hoaCalendar.StartDate.Date != otherHoaCalendar.StartDate.Date)
                {
                    return false;
                }

                if (hoaCalendar.EndDate == null && otherHoaCalendar.EndDate != null)
                {
                    return false;
                }

                if (hoaCalendar.EndDate != null && otherHoaCalendar.EndDate == null)
                {
                    return false;
                }

                if (hoaCalendar.EndDate != null && otherHoaCalendar.EndDate != null && hoaCalendar.EndDate.Value.Date != otherHoaCalendar.EndDate.Value.Date)
                {
                    return false;
                }

                // These three checks treat null and empty instructions as equal. Non-empty
                // instructions are compared with string.Equals, which is ordinal and
                // case-sensitive.
                if(string.IsNullOrEmpty(hoaCalendar.CompliancePackInstructions) && !string.IsNullOrEmpty(otherHoaCalendar.CompliancePackInstructions))
                {
                    return false;
                }

                if(!string.IsNullOrEmpty(hoaCalendar.CompliancePackInstructions) && string.IsNullOrEmpty(otherHoaCalendar.CompliancePackInstructions))
                {
                    return false;
                }

                if(!string.IsNullOrEmpty(hoaCalendar.CompliancePackInstructions) && !string.IsNullOrEmpty(otherHoaCalendar.CompliancePackInstructions) && !hoaCalendar.CompliancePackInstructions.Equals(otherHoaCalendar.CompliancePackInstructions))
                {
                    return false;
                }

                if(hoaCalendar.EvenOddDay != otherHoaCalendar.EvenOddDay)
                {
                    return false;
                }
            }

            // Also true when both calendars are null, since both conditional accesses then yield
            // null.
            if ((otherHoaCalendar?.Values == null && hoaCalendar?.Values == null) ||
                (otherHoaCalendar != null && hoaCalendar != null && otherHoaCalendar.CompareTo(hoaCalendar) == 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null, empty or whitespace payload yields null without calling Json.NET; any other text
        /// is parsed as a calendar.
        /// </summary>
        public static HoaCalendarDataContract Deserialize(string payload)
        {
            if (string.IsNullOrWhiteSpace(payload))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<HoaCalendarDataContract>(payload);
        }

        /// <summary>
        /// Clears UniqueId and Id on the instance passed in before serializing, so the caller's own
        /// object loses those values and the JSON carries the reset ones.
        /// </summary>
        public static string Serialize(this HoaCalendarDataContract hoaPayload)
        {
            if (hoaPayload == null) return null;
            hoaPayload.UniqueId = Guid.Empty;
            hoaPayload.Id = 0;
            return JsonConvert.SerializeObject(hoaPayload);
        }

    }
    
}
