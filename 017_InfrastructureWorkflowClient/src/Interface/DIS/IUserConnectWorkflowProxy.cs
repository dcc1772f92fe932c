namespace Infrastructure.Workflow.Client.Interface.DIS
{
    /// <summary>
    /// IUserConnectWorkflowProxy
    /// </summary>
    public interface IUserConnectWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Workflow Start
        /// </summary>
        void StartWorkflow();
   }
}
