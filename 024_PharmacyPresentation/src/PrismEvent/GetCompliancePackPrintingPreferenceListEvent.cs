/*
 * A Prism event that is its own payload and carries one Guid, EventUniqueId, set by the publisher.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class GetCompliancePackPrintingPreferenceListEvent : CompositePresentationEvent<GetCompliancePackPrintingPreferenceListEvent>
    {
        public Guid EventUniqueId { get; set; }
    }
}
