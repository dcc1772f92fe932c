/*
 * Prism event that serves as its own payload and carries an appointment id plus a nullable patient
 * id.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientAppointmentsChangedEvent : CompositePresentationEvent<PatientAppointmentsChangedEvent>
    {
        public Guid AppointmentUniqueId { get; set; }

        public Guid? PatientUniqueId { get; set; }
    }
}
