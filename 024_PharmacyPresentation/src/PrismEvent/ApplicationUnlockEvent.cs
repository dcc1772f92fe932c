/*
 * Prism event with no data, typed on itself; publishing it is the whole message.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ApplicationUnlockEvent : CompositePresentationEvent<ApplicationUnlockEvent>
    {
    }
}
