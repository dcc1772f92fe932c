using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Argument
{
    /// <summary>
    /// CurrentWorkflowArgument
    /// </summary>
    public class CurrentWorkflowArgument
    {
        /// <summary>
        /// Gets or sets new workflow data context
        /// </summary>
        /// <value>The new workflow data context.</value>
        public WorkflowItem NewWorkflow { get; set; }

        /// <summary>
        /// Gets or sets the old workflow data context
        /// </summary>
        /// <value>The old workflow data context.</value>
        public WorkflowItem OldWorkflow { get; set; }
    }
}
