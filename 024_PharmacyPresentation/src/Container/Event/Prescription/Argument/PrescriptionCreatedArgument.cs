/*
 * Wraps a newly created prescription service and whether to select it. Selection defaults to true
 * when the constructor's second argument is omitted, and both values stay settable.
 */
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrescriptionCreatedArgument
    {
        public PrescriptionCreatedArgument(PrescriptionServiceDataContract prescriptionService, bool selectPrescription = true)
        {
            PrescriptionService = prescriptionService;
            SelectPrescription = selectPrescription;
        }

        public bool SelectPrescription { get; set; }

        public PrescriptionServiceDataContract PrescriptionService { get; set; }
    }
}
