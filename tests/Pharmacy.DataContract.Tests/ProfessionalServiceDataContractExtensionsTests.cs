using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.DataContract.ProfessionalService;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// The price code a professional service is billed with.
    /// </summary>
    public class ProfessionalServiceDataContractExtensionsTests
    {
        /// <summary>
        /// A prescription renewal of 30 days or less is billed S23; a longer one with no primary
        /// card is billed S30.
        /// </summary>
        [Theory]
        [InlineData(30, "S23")]
        [InlineData(31, "S30")]
        public void RenewPrescription_IsPricedByItsTotalDaysSupply(int days, string priceCode)
        {
            var renewal = new ProfessionalServiceDataContract
            {
                Type = ProfessionalServiceType.RenewPrescription,
                Subtype = ProfessionalServiceSubtype.RenewPrescription,
                Payload = "{\"action\":{\"service\":[{\"provincialType\":{\"duree\":" + days + "}}]}}"
            };

            Assert.Equal(priceCode, renewal.DefaultPriceCode());
        }
    }
}
