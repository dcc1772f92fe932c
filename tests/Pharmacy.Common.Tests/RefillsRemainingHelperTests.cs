namespace Pharmacy.Common.Tests
{
    using System;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.Prescription;
    using Xunit;

    /// <summary>
    /// The refills remaining text of a prescription and its complete transfer out flag.
    /// </summary>
    public class RefillsRemainingHelperTests
    {
        [Fact]
        public void RefillsRemaining_ARenewablePrescriptionIsNotCompletelyTransferredOut()
        {
            var service = new PrescriptionServiceDataContract();
            service.PrescriptionSpecific.QtyPrescribed = 30;
            service.PrescriptionSpecific.NumberOfRefills = 2;
            service.PrescriptionServiceSpecific.QtyIssued = 30;
            service.PrescriptionServiceSpecific.QtyTotalIssued = 30;
            service.PrescriptionServiceSpecific.ServiceDate = DateTime.UtcNow;

            RefillsRemainingHelper.RefillsRemaining(service, out bool isCompleteTransferOut);

            Assert.False(isCompleteTransferOut);
        }
    }
}
