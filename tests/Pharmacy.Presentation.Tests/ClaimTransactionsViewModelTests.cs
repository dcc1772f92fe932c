using System;
using System.Runtime.Serialization;
using Pharmacy.Presentation.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class ClaimTransactionsViewModelTests
    {
        [Fact]
        public void ACoveredPackIsClaimedOnCreationWithoutAPatientCard()
        {
            // The constructor reads the WPF application and the container, which Mono lacks; the claim default reads
            // none of what it sets.
            var claim = (ClaimTransactionsViewModel)FormatterServices.GetUninitializedObject(typeof(ClaimTransactionsViewModel));
            GC.SuppressFinalize(claim);
            claim.IsPrescriptionCreation = true;
            claim.IsPackCovered = true;

            Assert.True(claim.IsToClaim);
        }
    }
}
