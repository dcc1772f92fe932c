using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// The doses a cyclic calendar gives for a day of a schedule window.
    /// </summary>
    public class HoaCalendarDataContractExtensionsTests
    {
        private static readonly TimeSpan Morning = new TimeSpan(8, 0, 0);

        public HoaCalendarDataContractExtensionsTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// A 4-day cycle starting on January 10 with one morning dose: 1 on day 0 of the cycle,
        /// 2 on day 1, 3 on day 2 and 4 on day 3.
        /// </summary>
        private static HoaCalendarDataContract FourDayCycle()
        {
            var column = new HoaCalendarColumn { Hour = Morning };
            var calendar = new HoaCalendarDataContract
            {
                Type = HoaCalendarType.Cyclic,
                StartDate = new DateTime(2024, 1, 10),
                Columns = new HoaCalendarColumns { column },
                Rows = new HoaCalendarRows(),
                Values = new HoaCalendarValues()
            };
            for (int rowIndex = 0; rowIndex < 4; rowIndex++)
            {
                var row = new HoaCalendarRow { RowIndex = rowIndex, CycleLength = 4 };
                calendar.Rows.Add(row);
                calendar.Values.Add(new HoaCalendarValue { Column = column, Row = row, Value = rowIndex + 1 });
            }
            return calendar;
        }

        [Fact]
        public void CyclicEntries_ForAWindowStartingBeforeTheCalendar_TakeTheDayOfTheCycle()
        {
            // January 7 is three days before the cycle's day 0, so it is day 1 of the cycle; the
            // window's days after it follow on from there.
            var calendar = FourDayCycle();
            var windowStart = new DateTime(2024, 1, 7);

            Assert.Equal("2", calendar.GenerateCyclicCalendarEntries(windowStart, windowStart)[0].Value);
            Assert.Equal("3", calendar.GenerateCyclicCalendarEntries(windowStart, windowStart.AddDays(1))[0].Value);
            Assert.Equal("4", calendar.GenerateCyclicCalendarEntries(new DateTime(2024, 1, 13), new DateTime(2024, 1, 13))[0].Value);

            List<HoaCalendarEntry> printed = calendar.GenerateCyclicCalendarEntries(AdministrationType.TimeOfDay,
                new List<TimeSpan> { Morning }, windowStart, windowStart, null, null);
            Assert.Equal("2", printed[0].Value);
        }
    }
}
