/*
 * Prism event, used as its own payload, that pairs a save/cancel can-execute change with a cancel
 * confirmation string.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class PrescriptionSaveCancelCanExecuteChangedEvent : CompositePresentationEvent<PrescriptionSaveCancelCanExecuteChangedEvent>
    {
        public string CancelTextConfirmation { get; set; }
    }
}
