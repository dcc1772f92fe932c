/*
 * A Prism event that is its own payload and carries one PatientPreAuthorizedRefillsDataContract
 * for subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientPreAuthorizedRefillsChangedEvent : CompositePresentationEvent<PatientPreAuthorizedRefillsChangedEvent>
    {
        public PatientPreAuthorizedRefillsDataContract PatientPreAuthorizedRefills { get; set; }
    }
}
