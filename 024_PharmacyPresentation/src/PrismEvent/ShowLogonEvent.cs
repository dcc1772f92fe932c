/*
 * Prism event typed on itself with no members, a bare signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowLogonEvent : CompositePresentationEvent<ShowLogonEvent>
    {
    }
}
