/*
 * Defines a Prism event whose payload type is the event class itself, so each publish sends an
 * instance of it.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    public class ProfessionalServiceSelectedEvent : CompositePresentationEvent<ProfessionalServiceSelectedEvent>
    {
        /// <summary>
        /// Subscribers read the selected service from this property on the received instance.
        /// </summary>
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
