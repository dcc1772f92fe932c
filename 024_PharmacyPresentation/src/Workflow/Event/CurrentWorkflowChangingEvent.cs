/*
 * Prism event whose payload is an instance of itself, pairing the previous and the incoming
 * current workflow with an IgnoreViewSwitching flag for handlers.
 */
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Workflow.Event
{
    public class CurrentWorkflowChangingEvent : CompositePresentationEvent<CurrentWorkflowChangingEvent>
    {
        public bool IgnoreViewSwitching { get; set; }
        public IWorkflowDataContext NewWorkflow { get; set; }
        public IWorkflowDataContext OldWorkflow { get; set; }
    }
}
