/*
 * Prism event, used as its own payload, that identifies a group patient by Guid on uncheck.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class GroupPatientUncheckEvent : CompositePresentationEvent<GroupPatientUncheckEvent>
    {
        public Guid PatientUniqueId { get; set; }
    }
}
