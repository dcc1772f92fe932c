/*
 * Carries an EnabledOptionMedicationAdministrationRecord value and an EditorMode flag, which
 * subscribers read from the event object itself.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrintMedicationAdministrationRecordParametersEvent : CompositePresentationEvent<ShowPrintMedicationAdministrationRecordParametersEvent>
    {
        public EnabledOptionMedicationAdministrationRecord EnabledSection { get; set; }
        public bool EditorMode { get; set; }
    }
}
