/*
 * Prism event whose shared instance reports whether a region filter is valid. The constructor sets
 * IsFilterValid to false, so the filter counts as invalid until a publisher marks it true.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class RegionFilterValidatedEvent : CompositePresentationEvent<RegionFilterValidatedEvent>, IEventSource
    {
        public RegionFilterValidatedEvent()
        {
            this.IsFilterValid = false;
        }

        public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

        public bool IsFilterValid { get; set; }
    }
}
