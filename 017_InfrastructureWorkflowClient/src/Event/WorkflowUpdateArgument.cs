using Infrastructure.Workflow.Client.Interface;

using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Event
{
    /// <summary>
    /// Arguments sent to subscribed method in the proxy
    /// This class will contain informations on what happened to the workflow.
    /// </summary>
    public class WorkflowUpdateArgument
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WorkflowUpdateArgument(WorkflowAction workflowAction, IWorkflowDataContext workflowItem, int totalCount)
        {
            // Action, DataContext and TotalCount have private setters, so the argument cannot be
            // changed after it is built and every subscriber reads the same values.
            this.Action = workflowAction;
            this.DataContext = workflowItem;
            this.TotalCount = totalCount;
        }

        /// <summary>
        /// Gets or sets TotalCount
        /// Total count of change on the data context since the starting query date.
        /// </summary>
        /// <value>
        /// The total count.
        /// </value>
        public int TotalCount { get; private set; }

        /// <summary>
        /// Gets or sets Action
        /// Action done to the workflow data context, can be Deleted or Updated.
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        public WorkflowAction Action { get; private set; }

        /// <summary>
        /// Gets or sets DataContext
        /// Data context being updated.
        /// </summary>
        /// <value>
        /// The data context.
        /// </value>
        public IWorkflowDataContext DataContext { get; private set; }
    }
}
