/*
 * Prism event typed on itself with no members, a plain completion signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PrescriptionServiceCreationCompleteEvent : CompositePresentationEvent<PrescriptionServiceCreationCompleteEvent>
    {
    }
}
