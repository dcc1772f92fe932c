/*
 * Prism event whose shared instance carries a CanFilter flag. The constructor starts it at true,
 * so filtering is allowed until a publisher sets it to false.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class ApplyRegionFilterEvent : CompositePresentationEvent<ApplyRegionFilterEvent>, IEventSource
    {
        public ApplyRegionFilterEvent()
        {
            this.CanFilter = true;
        }

        public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

        public bool CanFilter { get; set; }
    }
}
