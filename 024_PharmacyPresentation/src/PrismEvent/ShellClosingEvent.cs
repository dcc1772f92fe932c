/*
 * Prism event typed on itself with no members, a closing signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShellClosingEvent : CompositePresentationEvent<ShellClosingEvent>
    {
    }
}
