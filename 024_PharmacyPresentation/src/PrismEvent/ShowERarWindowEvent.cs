/*
 * Prism event that is its own payload, carrying one patient Guid.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowERarWindowEvent : CompositePresentationEvent<ShowERarWindowEvent>
    {
        public Guid PatientUniqueId { get; set; }
    }
}
