/*
 * A Prism event, its own payload type, that hands one professional service data contract to
 * subscribers before saving.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.DataContract.ProfessionalService;

    public class RebuildProfessionalServiceBeforeSaveEvent : CompositePresentationEvent<RebuildProfessionalServiceBeforeSaveEvent>
    {
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
