/*
 * Prism event that is its own payload, carrying one professional service data contract.
 */
using Pharmacy.DataContract.ProfessionalService;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ProfessionalServiceAddedEvent : CompositePresentationEvent<ProfessionalServiceAddedEvent>
    {
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
