/*
 * A Prism event that is its own payload and carries one patient Guid.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientTaskItemsChangedEvent : CompositePresentationEvent<PatientTaskItemsChangedEvent>
    {
        public Guid PatientUniqueId { get; set; }
    }
}
