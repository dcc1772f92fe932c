using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// States of a prescription read from its summary, as the prescription service reads them
    /// from the prescription itself.
    /// </summary>
    public static class PrescriptionServiceSummaryDataContractExtensions
    {
        /// <summary>
        /// True when the prescription of the summary is stopped; false for null.
        /// </summary>
        public static bool IsStopped(this PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            return prescriptionServiceSummary != null && prescriptionServiceSummary.RxStatus == RxStatus.Stopped;
        }
    }
}
