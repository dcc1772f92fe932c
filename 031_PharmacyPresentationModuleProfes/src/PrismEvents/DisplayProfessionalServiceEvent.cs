/*
 * A Prism event, its own payload type, that carries which service type and source to display.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Infrastructure.DataContract.ProfessionalService;
    using Infrastructure.DataContract.ProfessionalService.Enum;
    using Microsoft.Practices.Prism.Events;

    public class DisplayProfessionalServiceEvent : CompositePresentationEvent<DisplayProfessionalServiceEvent>
    {
        /// <summary>
        /// Nullable, so a publisher can leave the service type unset and still give the source.
        /// </summary>
        public ProfessionalServiceType? ServiceType { get; set; }

        public ProfessionalServiceSource ProfessionalServiceSource { get; set; }
    }
}
