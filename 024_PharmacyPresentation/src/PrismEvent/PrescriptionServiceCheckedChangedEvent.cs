/*
 * A Prism event with no data; its payload type is the event class itself.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PrescriptionServiceCheckedChangedEvent : CompositePresentationEvent<PrescriptionServiceCheckedChangedEvent>
    { }
}
