namespace Infrastructure.Workflow.Client.Interface.DIS
{
    /// <summary>
    /// IUserDisconnectWorkflowProxy
    /// </summary>
    public interface IUserDisconnectWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Disconnects the user.
        /// </summary>
        /// <param name="isClosing">If the session is closing.</param>
        void UserDisconnect(bool isClosing);       
   }
}
