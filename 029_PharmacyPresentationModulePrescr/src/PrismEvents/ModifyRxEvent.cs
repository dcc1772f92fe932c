/*
 * Prism event, used as its own payload, that wraps a ModifyRxDataContract for subscribers handling
 * a prescription modification.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class ModifyRxEvent : CompositePresentationEvent<ModifyRxEvent>
    {
        public ModifyRxDataContract ModifyRxDataContract { get; set; }
    }
}
