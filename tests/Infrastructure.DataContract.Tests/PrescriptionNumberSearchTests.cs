using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Prescription;
using Xunit;

namespace Infrastructure.DataContract.Tests
{
    /// <summary>
    /// The Rx number search sorts its matches with the contract's default comparer: the number
    /// where the typed text sits closest to the end comes first.
    /// </summary>
    public class PrescriptionNumberSearchTests
    {
        [Fact]
        public void Sort_PutsTheClosestMatchFirst_ThenOrdersByNumber()
        {
            var results = new List<PrescriptionNumberDataContract>
            {
                new PrescriptionNumberDataContract { Number = "0012345", Distance = 5 },
                new PrescriptionNumberDataContract { Number = "0099123", Distance = 3 },
                new PrescriptionNumberDataContract { Number = "0088123", Distance = 3 },
                null
            };

            results.Sort();

            Assert.Null(results[0]);
            Assert.Equal(new[] { "0088123", "0099123", "0012345" }, results.Skip(1).Select(r => r.Number));
        }
    }
}
