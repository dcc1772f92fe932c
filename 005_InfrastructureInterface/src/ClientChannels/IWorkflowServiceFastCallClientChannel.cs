using System.ServiceModel;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The one operation that the fast-call client sends to the workflow service: a notification,
    /// one way, so the caller does not wait for a reply.
    /// </summary>
    [ServiceContract]
    public interface IWorkflowServiceFastCall
    {
        [OperationContract(IsOneWay = true)]
        void DispatchNotification(WorkflowDispatchNotificationDataContract workflowDispatchNotificationDataContract);
    }

    /// <summary>
    /// The channel of IWorkflowServiceFastCall and the client channel's own members.
    /// </summary>
    public interface IWorkflowServiceFastCallClientChannel : IWorkflowServiceFastCall, IClientChannel
    {
    }
}
