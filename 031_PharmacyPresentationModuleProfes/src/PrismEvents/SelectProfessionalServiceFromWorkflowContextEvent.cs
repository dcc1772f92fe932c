/*
 * A Prism event, its own payload type, that carries one professional service data contract to
 * select.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.DataContract.ProfessionalService;

    public class SelectProfessionalServiceFromWorkflowContextEvent : CompositePresentationEvent<SelectProfessionalServiceFromWorkflowContextEvent>
    {
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
