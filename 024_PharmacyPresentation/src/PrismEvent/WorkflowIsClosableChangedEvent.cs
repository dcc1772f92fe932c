using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Tells that a workflow became closable or stopped being closable.
    /// </summary>
    public class WorkflowIsClosableChangedEvent : CompositePresentationEvent<WorkflowIsClosableChangedEvent>
    {
        /// <summary>
        /// The workflow whose closable state changed.
        /// </summary>
        public IWorkflowDataContext WorkflowItem { get; set; }
    }
}
