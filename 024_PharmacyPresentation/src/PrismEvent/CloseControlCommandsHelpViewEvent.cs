/*
 * Prism event that uses its own type as payload and carries no fields.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class CloseControlCommandsHelpViewEvent : CompositePresentationEvent<CloseControlCommandsHelpViewEvent>
    {
    }
}
