/*
 * A Prism event that is its own payload; KeepSelections is a flag, and the nullable next source
 * allows null as a value distinct from every source.
 */
using Infrastructure.DataContract.ProfessionalService.Enum;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvents
{
    public class ClearProfessionalServiceCompositeViewEvent : CompositePresentationEvent<ClearProfessionalServiceCompositeViewEvent>
    {
        public bool KeepSelections { get; set; }
        public ProfessionalServiceSource? NextVisibleProfessionalServiceSource { get; set; }
    }
}
