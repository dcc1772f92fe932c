namespace Infrastructure.Workflow.Client.Interface.DIS
{    
    /// <summary>
    /// ChangeUserPasswordWorkflowProxy
    /// </summary>
    public interface IChangeUserPasswordWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Changes the password.
        /// </summary>
        void ChangePassword();     
   }
}
