using Pharmacy.DataContract.Patient;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// What remains of a transferred prescription in the transfer statistics report.
    /// </summary>
    public class TransfersStatisticalAggregateDataContractTests
    {
        [Fact]
        public void RemainingQuantity_WithoutARefillCount_IsThePrescribedQuantityLessTheIssued()
        {
            var row = new TransfersStatisticalAggregateDataContract { QtyPrescribed = 30m, NumberOfRefills = null, QtyTotalIssued = 10m };

            Assert.Equal(20m, row.RemainingQuantity());
        }
    }
}
