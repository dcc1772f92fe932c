using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Workflow.Event
{
    /// <summary>
    /// Published when a workflow's stash was read again after another user changed it, so its
    /// screens reload.
    /// </summary>
    public class WorkflowItemRefreshEvent : CompositePresentationEvent<WorkflowItemRefreshEvent>
    {
        /// <summary>
        /// The workflow to reload.
        /// </summary>
        public IWorkflowDataContext WorkflowItem { get; set; }
    }
}
