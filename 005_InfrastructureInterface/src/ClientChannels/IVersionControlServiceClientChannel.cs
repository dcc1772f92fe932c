using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IVersionControlService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IVersionControlServiceClientChannel : IVersionControlService, IClientChannel
    {
    }
}
