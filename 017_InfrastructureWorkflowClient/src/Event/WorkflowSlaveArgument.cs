using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client.Event
{
    /// <summary>
    /// WorkflowSlaveArgument
    /// </summary>
    public class WorkflowSlaveArgument
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowSlaveArgument"/> class.
        /// </summary>
        /// <param name="workflowItem">Current slave workflow data context</param>
        public WorkflowSlaveArgument(IWorkflowDataContext workflowItem)
        {
            // The setter is public, so a handler can replace the slave data context that later
            // handlers receive.
            this.WorkflowItem = workflowItem;
        }

        /// <summary>
        /// Gets or sets the watched consultation workflow data context
        /// </summary>
        /// <value>Current slave workflow data context</value>
        public IWorkflowDataContext WorkflowItem { get; set; }
    }
}
