/*
 * A Prism event that is its own payload and carries one ProfessionalServiceDataContract for
 * subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ProfessionalServiceSelectedEvent : CompositePresentationEvent<ProfessionalServiceSelectedEvent>
    {
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
