/*
 * A Prism event that is its own payload and carries a patient, an array of account contracts and a
 * separate PersonalAccount contract.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientChangedProfessionalServiceEvent : CompositePresentationEvent<PatientChangedProfessionalServiceEvent>
    {
        public PatientDataContract Patient { get; set; }
        public AccountDataContract[] AccountCollection { get; set; }
        public AccountDataContract PersonalAccount { get; set; }
    }
}
