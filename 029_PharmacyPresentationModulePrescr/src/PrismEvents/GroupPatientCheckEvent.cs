/*
 * Prism event, used as its own payload, that identifies a group patient by Guid on check.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class GroupPatientCheckEvent : CompositePresentationEvent<GroupPatientCheckEvent>
    {
        public Guid PatientUniqueId { get; set; }
    }
}
