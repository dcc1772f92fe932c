/*
 * Prism event that is its own payload; its nullable flag lets null be told apart from true and
 * false.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{    
    public class GroupBatchWorkflowStateChangedEvent : CompositePresentationEvent<GroupBatchWorkflowStateChangedEvent>
    {    
        public Boolean? IsRxCheckBoxHidden { get; set; }    
    }
}
