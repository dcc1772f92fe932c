using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IDisService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IDisServiceClientChannel : IDisService, IClientChannel
    {
    }
}
