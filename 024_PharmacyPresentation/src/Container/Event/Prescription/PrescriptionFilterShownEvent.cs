/*
 * Prism event with no data beyond an EventSourceIdentifier whose setter is private, so nothing
 * outside this class can assign it.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PrescriptionFilterShownEvent : CompositePresentationEvent<PrescriptionFilterShownEvent>, IEventSource
    {
        public IEventSourceIdentifier EventSourceIdentifier { get; private set; }
    }
}
