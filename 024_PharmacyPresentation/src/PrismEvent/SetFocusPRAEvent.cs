/*
 * Prism event typed on itself with no members, a focus signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class SetFocusPRAEvent : CompositePresentationEvent<SetFocusPRAEvent>
    {
    }
}
