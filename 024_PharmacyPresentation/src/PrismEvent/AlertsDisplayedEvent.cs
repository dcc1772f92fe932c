/*
 * Prism event typed on itself, carrying one open or closed flag.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class AlertsDisplayedEvent : CompositePresentationEvent<AlertsDisplayedEvent>
    {
        public bool IsOpen { get; set; }
    }
}
