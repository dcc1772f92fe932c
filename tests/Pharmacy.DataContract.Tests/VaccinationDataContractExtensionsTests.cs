using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Xunit;

namespace Pharmacy.DataContract.Tests
{
    /// <summary>
    /// A vaccination copied into the prescription that records it.
    /// </summary>
    public class VaccinationDataContractExtensionsTests
    {
        [Fact]
        public void CopyIntoPrescription_WithoutAProductDescription_CopiesTheRest()
        {
            var vaccine = new VaccinationDataContract { AdministeredQty = 0.5m, LotNumber = "L123" };
            var prescriptionService = new PrescriptionServiceDataContract();

            vaccine.CopyIntoPrescription(prescriptionService);

            Assert.Null(prescriptionService.Common.ProductIdentifier);
            Assert.Equal("L123", prescriptionService.PrescriptionServiceSpecific.MedicationLot);
        }
    }
}
