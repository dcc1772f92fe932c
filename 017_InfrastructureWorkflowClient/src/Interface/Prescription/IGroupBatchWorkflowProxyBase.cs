using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    /// <summary>
    /// Interface for the group batch workflow proxies
    /// </summary>
    public interface IGroupBatchWorkflowProxyBase : IWorkflowEntityProxyBase
    {        
        /// <summary>
        /// Cancel the given workflow programmatically.
        /// </summary>
        /// <param name="workflowDataContext">The workflow instance data context.</param>
        void CancelGroupBatchWorkflow(IWorkflowDataContext workflowDataContext);
    }
}
