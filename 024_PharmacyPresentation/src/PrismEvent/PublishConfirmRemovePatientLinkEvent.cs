/*
 * Prism event typed on itself with no members, a bare confirmation signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PublishConfirmRemovePatientLinkEvent : CompositePresentationEvent<PublishConfirmRemovePatientLinkEvent>
    { }
}
