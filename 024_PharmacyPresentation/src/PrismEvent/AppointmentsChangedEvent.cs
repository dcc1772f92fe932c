/*
 * Prism event with no members, used as a plain change signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class AppointmentsChangedEvent : CompositePresentationEvent<AppointmentsChangedEvent>
    {
    }
}
