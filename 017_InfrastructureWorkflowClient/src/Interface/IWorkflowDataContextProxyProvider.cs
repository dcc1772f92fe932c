namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowDataContextProxyProvider
    /// </summary>
    internal interface IWorkflowDataContextProxyProvider
    {
        /// <summary>
        /// Gets the Workflow Send Client Proxy
        /// </summary>
        /// <value>The Workflow client protocol.</value>
        IWorkflowSendClientProxy WorkflowSendClientProxy { get; }
    }
}
