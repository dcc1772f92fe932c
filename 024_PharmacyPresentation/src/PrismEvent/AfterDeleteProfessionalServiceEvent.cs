/*
 * Prism event typed on itself, so the published instance is its own payload; it carries one
 * professional service data contract to subscribers.
 */
using Pharmacy.DataContract.ProfessionalService;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class AfterDeleteProfessionalServiceEvent : CompositePresentationEvent<AfterDeleteProfessionalServiceEvent>
    {
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
