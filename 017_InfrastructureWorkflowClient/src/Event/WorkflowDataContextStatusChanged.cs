#region Using Directives

using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;

#endregion

namespace Infrastructure.Workflow.Client.Event
{
    /// <summary>
    /// Instance of the event WorkflowDataContextStatusChanged
    /// </summary>
    public class WorkflowDataContextStatusChanged
    {
        /// <summary>
        /// Constructor of the object
        /// </summary>
        /// <param name="workflowDataContext">Workflow data context</param>
        /// <param name="previousContextStatus">Previous status of the datacontext</param>
        public WorkflowDataContextStatusChanged(IWorkflowDataContext workflowDataContext, WorkflowDataContextStatus previousContextStatus)
        {
            // Only the previous status is stored; the current one is read from the data context.
            PreviousContextStatus = previousContextStatus;
            WorkflowDataContext = workflowDataContext;
        }

        /// <summary>
        /// Instance of the property PreviousContextStatus
        /// </summary>
        public WorkflowDataContextStatus PreviousContextStatus { get; private set; }

        /// <summary>
        /// Instance of the property WorkflowDataContext
        /// </summary>
        public IWorkflowDataContext WorkflowDataContext { get; private set; }
    }
}
