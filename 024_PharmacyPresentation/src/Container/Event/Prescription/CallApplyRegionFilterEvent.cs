/*
 * Prism event shaped like ApplyRegionFilterEvent but a distinct type, so it has its own
 * subscribers. CanFilter starts true on construction.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class CallApplyRegionFilterEvent : CompositePresentationEvent<CallApplyRegionFilterEvent>, IEventSource
    {
        public CallApplyRegionFilterEvent()
        {
            this.CanFilter = true;
        }

        public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

        public bool CanFilter { get; set; }
    }
}
