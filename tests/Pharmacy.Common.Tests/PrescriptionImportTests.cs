namespace Pharmacy.Common.Tests
{
    using System;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Prescription.Enum;
    using Xunit;

    /// <summary>
    /// A prescription imported from the registry becomes a new first service of the pharmacy.
    /// </summary>
    public class PrescriptionImportTests
    {
        [Theory]
        [InlineData(DisPrescriptionActionStatus.Acknowledged, RxStatus.None)]
        [InlineData(DisPrescriptionActionStatus.Active, RxStatus.None)]
        [InlineData(DisPrescriptionActionStatus.Dispensed, RxStatus.Stopped)]
        [InlineData(DisPrescriptionActionStatus.Cancelled, RxStatus.Stopped)]
        public void FillImportPrescriptionInformation_StopsAClosedRegistryPrescription(DisPrescriptionActionStatus status, RxStatus expected)
        {
            var prescription = new PrescriptionServiceDataContract();
            prescription.PrescriptionSpecific.NumberOfRefills = 3;
            prescription.PrescriptionSpecific.DisPrescriptionSpecific = new DisPrescriptionSpecificDataContract { DisStatusCode = status, QtyIssued = 30 };

            var imported = new PrescriptionPharmacyHelper().FillImportPrescriptionInformation(Guid.NewGuid(), prescription, prescription);

            Assert.Equal(expected, imported.PrescriptionSpecific.RxStatus);
            // The imported first fill uses one refill.
            Assert.Equal(2, imported.PrescriptionSpecific.NumberOfRefills);
            Assert.Equal(30m, imported.PrescriptionSpecific.QtyPrescribed);
            Assert.Equal(1, imported.PrescriptionServiceSpecific.ServiceIndex);
        }
    }
}
