/*
 * Payload announcing a changed category search string, together with the source that raised it.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using System.ComponentModel;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class CategorySearchViewModelEvent
    {
        public class SearchStringChangedEvent : IArgumentValue<string>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public string Argument { get; protected set; }

            /// <summary>
            /// The string is stored as given, so an empty or null search reaches handlers
            /// unchanged; the protected setters allow only derived classes to alter it later.
            /// </summary>
            public SearchStringChangedEvent(IEventSourceIdentifier source, string searchString)
            {
                EventSourceIdentifier = source;
                this.Argument = searchString;
            }
        }
    }
}
