/*
 * Carries at most one selected prescription, either a summary or a full service, depending on
 * which constructor is used. The other getter returns null, and the parameterless constructor
 * leaves both null.
 */
using Pharmacy.DataContract.Prescription; // Data Contract

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrescriptionSelectionArgument
    {
        /// <summary>
        /// Readonly fields are set only in the constructors, so the selection cannot change after
        /// creation.
        /// </summary>
        private readonly PrescriptionServiceSummaryDataContract _prescriptionSummaryService;
        private readonly PrescriptionServiceDataContract _prescriptionService;

        /// <summary>
        /// Passing null here also yields an argument whose two getters both return null.
        /// </summary>
        public PrescriptionSelectionArgument(PrescriptionServiceSummaryDataContract prescriptionSummaryService)
        {
            _prescriptionSummaryService = prescriptionSummaryService;
            _prescriptionService = null;
        }

        public PrescriptionSelectionArgument(PrescriptionServiceDataContract prescriptionService)
        {
            _prescriptionSummaryService = null;
            _prescriptionService = prescriptionService;
        }

        /// <summary>
        /// Leaves both getters null, which represents no selection.
        /// </summary>
        public PrescriptionSelectionArgument()
        {
            _prescriptionSummaryService = null;
            _prescriptionService = null;
        }

        public PrescriptionServiceSummaryDataContract PrescriptionSummarySelected
        {
            get { return _prescriptionSummaryService; }
        }

        public PrescriptionServiceDataContract PrescriptionServiceSelected
        {
            get { return _prescriptionService; }
        }

    }
}
