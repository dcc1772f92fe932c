/*
 * Prism event that is its own payload, carrying two workflow flags that both default to false when
 * unset.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientSaveCancelCanExecuteChangedEvent : CompositePresentationEvent<PatientSaveCancelCanExecuteChangedEvent>
    {
       public bool IsInPatientCreationWorkflow { get; set; }
       public bool ConsultPatientWorkflowIsClosable { get; set; }
    }
}
