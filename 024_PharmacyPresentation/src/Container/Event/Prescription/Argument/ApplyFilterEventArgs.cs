/*
 * Bundles a prescription filter with the prescription and service to keep selected. Subclasses can
 * replace the filter, but other code can only set it through the constructor, while both selection
 * keys stay publicly writable.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel;
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class ApplyFilterEventArgs
    {
        public KeyIdentifier SelectedPrescriptionIdentifier { get; set; }
        public KeyIdentifier SelectedPrescriptionServiceUniqueId { get; set; }
        public PrescriptionFilterDataContract Filter { get; protected set; }

        public ApplyFilterEventArgs(KeyIdentifier prescriptionIdentifier, Guid prescriptionServiceUniqueId, PrescriptionFilterDataContract filter)
        {
            SelectedPrescriptionIdentifier = prescriptionIdentifier;
            // The Guid is stored as a KeyIdentifier, which needs an implicit conversion.
            SelectedPrescriptionServiceUniqueId = prescriptionServiceUniqueId;
            Filter = filter;
        }
    }
}
