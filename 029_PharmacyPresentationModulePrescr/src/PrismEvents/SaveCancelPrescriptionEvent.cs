/*
 * Prism event, used as its own payload, whose IsCancel flag tells save from cancel.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class SaveCancelPrescriptionEvent : CompositePresentationEvent<SaveCancelPrescriptionEvent>
    {
        public bool IsCancel { get; set; }
    }
}
