/*
 * Prism event whose payload type is the event class itself; it declares no members of its own.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    public class CancelProfessionalServiceEvent : CompositePresentationEvent<CancelProfessionalServiceEvent>
    {
    }
}
