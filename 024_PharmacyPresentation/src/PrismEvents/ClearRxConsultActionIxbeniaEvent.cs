/*
 * A Prism event that is its own payload and carries one InstanceId Guid for subscribers.
 */
using System;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvents
{
    public class ClearRxConsultActionIxbeniaEvent : CompositePresentationEvent<ClearRxConsultActionIxbeniaEvent>
    {
        public Guid InstanceId { get; set; }
    }
}
