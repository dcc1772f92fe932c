/*
 * Prism event typed on itself with no members, so publishing it is a bare signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ApplicationLockEvent : CompositePresentationEvent<ApplicationLockEvent>
    {
    }
}
