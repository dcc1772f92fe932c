using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IMessagingStreamService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IMessagingStreamServiceClientChannel : IMessagingStreamService, IClientChannel
    {
    }
}
