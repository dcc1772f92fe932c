/*
 * A Prism event that is its own payload and carries one IgnoreNextSelectAll flag.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ApplicationActivatedEvent : CompositePresentationEvent<ApplicationActivatedEvent>
    {
        public bool IgnoreNextSelectAll { get; set; }
    }
}
