using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IWorkflowService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IWorkflowServiceClientChannel : IWorkflowService, IClientChannel
    {
    }
}
