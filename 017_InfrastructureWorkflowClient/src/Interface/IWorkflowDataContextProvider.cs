using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowDataContextProvider
    /// </summary>
    public interface IWorkflowDataContextProvider
    {
        /// <summary>
        /// Finds the workflow.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>Return the current workflow data context</returns>
        IWorkflowDataContext FindWorkflow(KeyIdentifier identifier);

        /// <summary>
        /// Gets the add workflow.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <returns>Return the added workflow item</returns>
        IWorkflowDataContext GetOrAdd(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Tries the remove the specified workflow.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void TryRemove(IWorkflowDataContext workflowDataContext);
    }
}
