/*
 * A Prism event with no members, so publishing it is itself the whole message.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    public class PrintProfessionalServiceEvent : CompositePresentationEvent<PrintProfessionalServiceEvent>
    {
    }
}
