using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of ITaskService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface ITaskServiceClientChannel : ITaskService, IClientChannel
    {
    }
}
