namespace Pharmacy.Common.Tests
{
    using System;
    using System.Globalization;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.PharmacyLink;
    using Pharmacy.Common.Helper;
    using Xunit;

    /// <summary>
    /// The due date of a work order from the store's hours, counted from today.
    /// </summary>
    public class WorkOrderDataHelperTests
    {
        /// <summary>
        /// Open every day, with the given custom windows on their dates.
        /// </summary>
        private static StoreHoursOfOperationDataContract OpenEveryDay(params StoreHourOfOperationDataContract[] exceptions)
        {
            var hours = new StoreHoursOfOperationDataContract { Exceptions = exceptions };
            foreach (var day in new[] { hours.Sunday, hours.Monday, hours.Tuesday, hours.Wednesday, hours.Thursday, hours.Friday, hours.Saturday })
            {
                day.OperatingHoursType = OperatingHoursType.Open;
            }
            return hours;
        }

        private static StoreHourOfOperationDataContract Window(int daysFromToday, string opening, string closing)
        {
            return new StoreHourOfOperationDataContract { Date = DateTime.Today.AddDays(daysFromToday).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), OperatingHoursType = OperatingHoursType.Custom, OpeningTime = opening, ClosingTime = closing };
        }

        private static DateTime? OperatingDaysDueDate(int offset, StoreHoursOfOperationDataContract hours)
        {
            var configuration = new PharmacyLinkDueDateConfigurationDataContract { Type = PharmacyLinkDueDateType.AbsoluteOperatingDays, AbsoluteDaysOffset = offset, AbsoluteTime = "10:00" };
            return WorkOrderDataHelper.CalculateDueDate(configuration, hours, 0);
        }

        [Fact]
        public void CalculateDueDate_SplitHoursCountTheirDateOnce()
        {
            var hours = OpenEveryDay(Window(1, "09:00", "12:00"), Window(1, "13:00", "17:00"));

            Assert.Equal(DateTime.Today.AddDays(2).AddHours(10), OperatingDaysDueDate(2, hours));
        }

        [Fact]
        public void CalculateDueDate_AWindowPastMidnightKeepsItsOwnDate()
        {
            var hours = OpenEveryDay(Window(0, "20:00", "02:00"));

            Assert.Equal(DateTime.Today.AddHours(10), OperatingDaysDueDate(0, hours));
        }

        [Fact]
        public void CalculateDueDate_RelativeBeyondTheRenderedDaysHasNoDueDate()
        {
            var configuration = new PharmacyLinkDueDateConfigurationDataContract { Type = PharmacyLinkDueDateType.Relative, RelativeMinutes = 15 * 24 * 60 };

            Assert.Null(WorkOrderDataHelper.CalculateDueDate(configuration, OpenEveryDay(), 0));
        }
    }
}
