using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of INotificationService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface INotificationServiceClientChannel : INotificationService, IClientChannel
    {
    }
}
