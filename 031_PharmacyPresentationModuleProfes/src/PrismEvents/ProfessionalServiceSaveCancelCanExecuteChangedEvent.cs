/*
 * A Prism event, its own payload type, that carries cancel confirmation text and an
 * administrative-service flag for save and cancel state.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    public class ProfessionalServiceSaveCancelCanExecuteChangedEvent : CompositePresentationEvent<ProfessionalServiceSaveCancelCanExecuteChangedEvent>
    {
        public string CancelTextConfirmation { get; set; }
        public bool IsProfessionalServiceAdministrativeService { get; set; }
    }
}
