/*
 * A Prism event, its own payload type, carrying a professional service to update.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.DataContract.ProfessionalService;

    public class UpdateProfessionalServiceEvent : CompositePresentationEvent<UpdateProfessionalServiceEvent>
    {
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
        /// <summary>
        /// Nullable, so the flag has three states: true, false or unset.
        /// </summary>
        public bool? AutoUpdate { get; set; }
    }
}
