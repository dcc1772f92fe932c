/*
 * Payload asking for the location details view to close; it carries only its source.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class LocationDetailsViewModelEvent
    {
        public class CloseViewEvent : IArgumentValue<object>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public object Argument { get; protected set; }

            /// <summary>
            /// Argument is never assigned here, so it stays null and handlers get nothing from this
            /// event beyond its type and its source.
            /// </summary>
            public CloseViewEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }
    }
}
