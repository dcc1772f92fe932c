using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IGroupService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IGroupServiceClientChannel : IGroupService, IClientChannel
    {
    }
}
