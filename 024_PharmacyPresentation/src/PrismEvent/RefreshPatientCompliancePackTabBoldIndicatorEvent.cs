/*
 * A Prism event that is its own payload and carries one patient Guid for subscribers.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class RefreshPatientCompliancePackTabBoldIndicatorEvent : CompositePresentationEvent<RefreshPatientCompliancePackTabBoldIndicatorEvent>
    {
        public Guid PatientUniqueId { get; set; }
    }
}
