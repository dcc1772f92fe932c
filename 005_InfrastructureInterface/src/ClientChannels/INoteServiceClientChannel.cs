using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of INoteService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface INoteServiceClientChannel : INoteService, IClientChannel
    {
    }
}
