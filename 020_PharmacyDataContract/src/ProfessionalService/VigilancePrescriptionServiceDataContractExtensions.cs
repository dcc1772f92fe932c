using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.ProfessionalService
{
    /// <summary>
    /// Extensions for the prescription service data contract.
    /// </summary>
    public static class VigilancePrescriptionServiceDataContractExtensions
    {
        /// <summary>
        /// Determines whether the prescription service has been deleted or not.
        /// </summary>
        /// <param name="prescriptionService">The prescription service.</param>
        /// <returns>Returns <strong>true</strong> if the prescription service has been deleted, otherwise <strong>false</strong>.</returns>
        public static bool IsDeleted(this VigilancePrescriptionServiceDataContract prescriptionService)
        {
            // Any status other than Active counts as deleted, including values that may be added
            // to RecordStatus later. A null argument throws, unlike IsTransfer.
            return RecordStatus.Active != prescriptionService.Status;
        }

        /// <summary>
        /// Determines whether the prescription service is a transfer or not.
        /// </summary>
        /// <param name="prescriptionService">The prescription service.</param>
        /// <returns>Returns <strong>true</strong> if the prescription service is a transfer, otherwise <strong>false</strong>.</returns>
        public static bool IsTransfer(this VigilancePrescriptionServiceDataContract prescriptionService)
        {
            // Transfer means the runtime type is the transfer subclass. A null argument returns
            // false.
            return null != prescriptionService && null != prescriptionService.AsVigilanceTransferPrescriptionServiceDataContract();
        }

        /// <summary>
        /// Determines whether the prescription service is a transfer out or not.
        /// </summary>
        /// <param name="prescriptionService">The prescription service.</param>
        /// <returns>Returns <strong>true</strong> if the prescription service is a transfer out, otherwise <strong>false</strong>.</returns>
        public static bool IsTransferOut(this VigilancePrescriptionServiceDataContract prescriptionService)
        {
            // The "as" cast yields null for a null argument or for a non-transfer service, so both
            // return false here.
            VigilanceTransferPrescriptionServiceDataContract transferPrescriptionService = AsVigilanceTransferPrescriptionServiceDataContract(prescriptionService);
            return null != transferPrescriptionService && TransferType.Out == transferPrescriptionService.TransferType;
        }

        /// <summary>
        /// Determines whether the prescription service is a transfer in or not.
        /// </summary>
        /// <param name="prescriptionService">The prescription service.</param>
        /// <returns>Returns <strong>true</strong> if the prescription service is a transfer in, otherwise <strong>false</strong>.</returns>
        public static bool IsTransferIn(this VigilancePrescriptionServiceDataContract prescriptionService)
        {
            // Same test as IsTransferOut, but for the In direction. A transfer whose type is
            // neither In nor Out fails both checks.
            VigilanceTransferPrescriptionServiceDataContract transferPrescriptionService = AsVigilanceTransferPrescriptionServiceDataContract(prescriptionService);
            return null != transferPrescriptionService && TransferType.In == transferPrescriptionService.TransferType;
        }

        /// <summary>
        /// Gets the instance of the object as a transfer prescription service.
        /// </summary>
        /// <param name="prescriptionService">The prescription service.</param>
        /// <returns>Returns as instance of the object as a transfer prescription service if the prescription service is a transfer, otherwise return <strong>null</strong>.</returns>
        public static VigilanceTransferPrescriptionServiceDataContract AsVigilanceTransferPrescriptionServiceDataContract(this VigilancePrescriptionServiceDataContract prescriptionService)
        {
            // Returns null instead of throwing when the instance is not a transfer.
            return prescriptionService as VigilanceTransferPrescriptionServiceDataContract;
        }
    }
}
