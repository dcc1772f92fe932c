namespace Pharmacy.Common.Tests
{
    using System;
    using Pharmacy.Common.Business.Prescription;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
    using Xunit;

    /// <summary>
    /// The prescription comparer: whether an edited service must be priced or claimed again.
    /// </summary>
    public class PrescriptionCompareTests
    {
        private static PrescriptionServiceDataContract Service(decimal pharmacistFee, DateTime serviceDate)
        {
            var service = new PrescriptionServiceDataContract();
            service.PrescriptionServiceSpecific.PriceCode = "B41";
            service.PrescriptionServiceSpecific.PharmacistFee = pharmacistFee;
            service.PrescriptionServiceSpecific.ServiceDate = serviceDate;
            service.Common.DaysSupply = 30;
            return service;
        }

        [Fact]
        public void IsPricingOrClaimFieldsEquals_OnlyAPricedOrClaimedChangeCounts()
        {
            var compare = new PrescriptionCompare();
            var day = new DateTime(2024, 3, 1, 9, 0, 0);
            var cards = new PatientCardDataContract[0];

            Assert.True(compare.IsPricingOrClaimFieldsEquals(Service(10.001m, day), Service(10m, day.AddHours(8)), cards));
            Assert.False(compare.IsPricingOrClaimFieldsEquals(Service(10m, day), Service(10.01m, day), cards));
            Assert.False(compare.IsPricingOrClaimFieldsEquals(Service(10m, day), Service(10m, day.AddDays(1)), cards));
            Assert.True(compare.IsPricingOrClaimFieldsEquals(null, null, cards));
            Assert.False(compare.IsPricingOrClaimFieldsEquals(Service(10m, day), null, cards));
        }
    }
}
