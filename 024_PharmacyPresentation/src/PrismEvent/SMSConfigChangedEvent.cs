/*
 * Prism event typed on itself with no members, a change signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class SMSConfigChangedEvent : CompositePresentationEvent<SMSConfigChangedEvent>
    {
    }
}
