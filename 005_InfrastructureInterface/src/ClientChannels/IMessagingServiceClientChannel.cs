using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IMessagingService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IMessagingServiceClientChannel : IMessagingService, IClientChannel
    {
    }
}
