using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when the active patient changes; carries the new active patient (null when none).
    /// </summary>
    public class PatientSelectionChangedEvent : CompositePresentationEvent<PatientSelectionChangedEvent>
    {
        public PatientDataContract ActivePatient { get; set; }
    }
}
