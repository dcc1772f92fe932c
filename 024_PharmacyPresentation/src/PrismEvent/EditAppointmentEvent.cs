/*
 * A Prism event that is its own payload and carries an appointment Guid, a start date and an
 * EditAppointmentSource value for subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Agenda.Enum;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class EditAppointmentEvent : CompositePresentationEvent<EditAppointmentEvent>
    {
        public Guid AppointmentUniqueId { get; set; }
        public DateTime StartDate { get; set; }
        public EditAppointmentSource EditAppointmentSource { get; set; }
    }
}
