using Infrastructure.DataContract.Messaging;

namespace Infrastructure.Workflow.Client.Interface.Faxing
{
    /// <summary>
    /// Proxy for fax workflows. Create takes no arguments and returns the data context for the new
    /// workflow.
    /// </summary>
    public interface IFaxingWorkflowProxy : IWorkflowEntityProxyBase
    {        
        /// <summary>
        /// Creates this instance.
        /// </summary>
        IWorkflowDataContext Create();

        /// <summary>
        /// Cancels the specified workflow data context.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void Cancel(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Sends the message request.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <param name="sendMessageRequest">The send message request.</param>
        void SendMessageRequest(IWorkflowDataContext workflowDataContext, SendMessageRequest sendMessageRequest);
    }
}
