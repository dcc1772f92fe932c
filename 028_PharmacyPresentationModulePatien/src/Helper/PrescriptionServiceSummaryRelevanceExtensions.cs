using System;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Patient
{
    /// <summary>
    /// Which prescriptions of a linked pharmacy the quick selections take.
    /// </summary>
    public static class PrescriptionServiceSummaryRelevanceExtensions
    {
        /// <summary>
        /// Active: neither stopped nor transferred out. Current: active and not expired.
        /// </summary>
        public static bool IsRelevant(this PrescriptionServiceSummaryDataContract prescriptionServiceSummary, bool currentOnly)
        {
            if (prescriptionServiceSummary == null || prescriptionServiceSummary.IsStopped() || prescriptionServiceSummary.IsTransferOut())
            {
                return false;
            }

            return !currentOnly || prescriptionServiceSummary.RxExpiryDate == null || prescriptionServiceSummary.RxExpiryDate.Value.Date >= DateTime.Today;
        }
    }
}
