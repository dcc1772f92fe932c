/*
 * A Prism event that is its own payload and carries the Guid of one batch operation.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class BatchOperationCompleteEvent : CompositePresentationEvent<BatchOperationCompleteEvent>
    {
        public Guid BatchOperationId { get; set; }
    }
}
