#region using directives

using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;

#endregion

namespace Infrastructure.Workflow.Client.Event
{
    /// <summary>
    /// Event object for OnRefresh event
    /// </summary>
    public class WorkflowRefreshEventArgs
    {
        /// <summary>
        /// Constructor of the workflow refresh event
        /// </summary>
        /// <param name="dataContext">The workflow data context</param>
        /// <param name="workflowRefreshType">The workflow refresh type</param>
        public WorkflowRefreshEventArgs(IWorkflowDataContext dataContext, WorkflowRefreshType workflowRefreshType)
        {
            // The data context may be null; a proxy raising a refresh after a cancel has no
            // context to pass.
            DataContext = dataContext;
            // Listeners use the refresh type to tell what kind of refresh was requested.
            WorkflowRefreshType = workflowRefreshType;
        }

        /// <summary>
        /// Gets the workflow data context object associated with the refresh event.
        /// </summary>
        public IWorkflowDataContext DataContext { get; private set; }

        /// <summary>
        /// Indicates the workflow refresh type
        /// </summary>
        public WorkflowRefreshType WorkflowRefreshType { get; private set; }
    }
}
