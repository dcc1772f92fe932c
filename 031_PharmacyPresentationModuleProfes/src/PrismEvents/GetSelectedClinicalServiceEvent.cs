/*
 * A Prism event, its own payload type, that carries a list of clinical services and two flags for
 * deleted entries and selections.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.DataContract.ProfessionalService;

    public class GetSelectedClinicalServiceEvent : CompositePresentationEvent<GetSelectedClinicalServiceEvent>
    {
        public List<ProfessionalServiceDataContract> ClinicalServices { get; set; }
        public bool IncludedDeleted { get; set; }
        public bool UnclearSelections { get; set; }
    }
}
