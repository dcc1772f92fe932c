using Infrastructure.Client.Security;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IConsultationWorkflowDataContextProxyProvider
    /// </summary>
    internal interface IConsultationWorkflowDataContextProxyProvider
    {
        /// <summary>
        /// Gets the Workflow Client Proxy
        /// </summary>
        /// <value>The workflow client proxy.</value>
        IWorkflowClientProxy WorkflowClientProxy { get; }

        /// <summary>
        /// Gets the userContextManager
        /// </summary>
        /// <value>The userContextManager.</value>
        IUserContextManager UserContextManager { get; }
    }
}
