/*
 * An immutable carrier that hands a tree view model one patient's prescription service summaries,
 * their total and filtered counts, and the ids that should start out checked. Every value is set
 * once in the constructor and exposed through get-only properties. The lists and arrays are kept
 * as references, not copies, so later changes the caller makes to them are visible through this
 * object.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Common
{
    public class PrescriptionServiceTreeViewViewModelCallbackData
    {
        public Guid PatientUniqueId { get; }
        public List<PrescriptionServiceSummaryDataContract> PrescriptionServiceSummaryCollection { get; }
        public PrescriptionCountDataContract[] PrescriptionTotalCountCollection { get; }
        public List<Guid> PrescriptionServiceSummaryCheckedCollection { get; }
        public PrescriptionCountDataContract[] PrescriptionCountCollection { get; }
        public bool AutoSelectPatientPortalQuickRxSelection { get; }
        public List<Guid> PrescriptionIdentifierCustomCheckedCollection { get; }

        /// <summary>
        /// The last two arguments are optional, so callers that omit them get false for the
        /// patient-portal auto-selection and a null custom checked list. Consumers must therefore
        /// handle PrescriptionIdentifierCustomCheckedCollection being null. None of the arguments
        /// is checked for null.
        /// </summary>
        public PrescriptionServiceTreeViewViewModelCallbackData(
            Guid patientUniqueId,
            List<PrescriptionServiceSummaryDataContract> prescriptionServiceSummaryCollection,
            PrescriptionCountDataContract[] prescriptionTotalCountCollection,
            List<Guid> prescriptionServiceSummaryCheckedCollection,
            PrescriptionCountDataContract[] prescriptionCountCollection,
            bool autoSelectPatientPortalQuickRxSelection = false,
            List<Guid> prescriptionIdentifierCustomCheckedCollection = null
        )
        {
            PatientUniqueId = patientUniqueId;
            PrescriptionServiceSummaryCollection = prescriptionServiceSummaryCollection;
            PrescriptionTotalCountCollection = prescriptionTotalCountCollection;
            PrescriptionServiceSummaryCheckedCollection = prescriptionServiceSummaryCheckedCollection;
            PrescriptionCountCollection = prescriptionCountCollection;
            AutoSelectPatientPortalQuickRxSelection = autoSelectPatientPortalQuickRxSelection;
            PrescriptionIdentifierCustomCheckedCollection = prescriptionIdentifierCustomCheckedCollection;
        }
    }
}
