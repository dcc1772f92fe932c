/*
 * A Prism composite event whose payload is the event object itself, carrying one boolean flag.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class LoadThirdPartiesEvent : CompositePresentationEvent<LoadThirdPartiesEvent>
    {
        public bool IsRamqInactiveAndUnselected { get; set; }
    }
}
