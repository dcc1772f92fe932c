/*
 * Prism event with no members; subscribers get only the notification itself.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ApplicationStartedEvent : CompositePresentationEvent<ApplicationStartedEvent>
    {
    }
}
