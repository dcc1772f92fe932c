using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IMessageQueueService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IMessageQueueServiceClientChannel : IMessageQueueService, IClientChannel
    {
    }
}
