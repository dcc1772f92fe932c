/*
 * Carries a patient link id and an appointment unique id, both optional.
 */
using System;

namespace Pharmacy.Presentation.Module.Agenda.Model
{
    public class LinkPatientFileAdditionalData
    {
        public Guid? PatientLinkGuid { get; set; }
        public Guid? AppointmentUniqueId { get; set; }
    }
}
