using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of ITorsaTroService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface ITorsaTroServiceClientChannel : ITorsaTroService, IClientChannel
    {
    }
}
