/*
 * Prism event that is its own payload, pairing a patient Guid with an array of incident contracts.
 */
using Pharmacy.DataContract.Patient;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientIncidentChangeEvent : CompositePresentationEvent<PatientIncidentChangeEvent>
    {
        public Guid PatientUniqueId { get; set; }
        public PatientIncidentDataContract[] Incidents { get; set; }
    }
}
