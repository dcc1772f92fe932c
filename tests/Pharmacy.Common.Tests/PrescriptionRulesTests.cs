namespace Pharmacy.Common.Tests
{
    using System;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.Common.Business.Prescription;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Prescription.Enum;
    using Xunit;

    /// <summary>
    /// The renewable state and day counts of the prescription rules, in the pharmacy's time zone.
    /// </summary>
    public class PrescriptionRulesTests
    {
        private static readonly TimeZoneInfo Utc = TimeZoneInfo.Utc;

        [Fact]
        public void GetRemainingDays_IsTheSupplyLessTheDaysSinceTheService()
        {
            var served = new DateTime(2024, 3, 1, 15, 0, 0, DateTimeKind.Utc);

            Assert.Equal(25, PrescriptionRules.GetRemainingDays(served, 30, Utc, served.AddDays(5)));
            Assert.Equal(-2, PrescriptionRules.GetRemainingDays(served, 3, Utc, served.AddDays(5)));
            Assert.Null(PrescriptionRules.GetRemainingDays(null, 30, Utc));
            Assert.Null(PrescriptionRules.GetRemainingDays(served, null, Utc));
        }

        [Fact]
        public void IsServiceDatePastRamqNextDispenseDate_ComparesLocalDaysOnly()
        {
            var next = new DateTime(2024, 3, 10, 1, 0, 0, DateTimeKind.Utc);

            Assert.False(PrescriptionRules.IsServiceDatePastRamqNextDispenseDate(next.AddHours(20), next, Utc));
            Assert.True(PrescriptionRules.IsServiceDatePastRamqNextDispenseDate(next.AddDays(1), next, Utc));
        }

        private static RenewableState StateOf(int daysAgo, int refillsLeft, int numberOfRefills = 2, RxStatus status = RxStatus.None)
        {
            var summary = new PrescriptionServiceSummaryDataContract
            {
                ServiceDate = DateTime.UtcNow.AddDays(-daysAgo),
                DaysSupply = 30,
                NumberOfRefills = numberOfRefills,
                RxStatus = status,
                RemainingRefills = new RefillsDataContract(refillsLeft)
            };
            PrescriptionRules.AddCalculateFieldValues(summary, Utc, 0, false);
            return summary.RenewableState;
        }

        [Fact]
        public void AddCalculateFieldValues_GivesTheRenewableStateInPriorityOrder()
        {
            Assert.Equal(RenewableState.Vigilanced, StateOf(40, 0, status: RxStatus.Stopped));
            Assert.Equal(RenewableState.Expired, StateOf(1, 0, numberOfRefills: 0));
            Assert.Equal(RenewableState.Filled, StateOf(1, 0));
            Assert.Equal(RenewableState.DayLimitReached, StateOf(40, 2));
            Assert.Equal(RenewableState.Renewable, StateOf(1, 2));
        }
    }
}
