/*
 * Declares one entry point that starts the Dis consultation workflow for a prescription summary.
 */
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Helper
{
    public interface IDisPrescriptionHelper
    {
        void StartConsultationDisPrescriptionWorkflow(PrescriptionServiceSummaryDataContract prescriptionServiceSummaryDataContract);
    }
}
