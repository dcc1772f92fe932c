using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of ICdmService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface ICdmServiceClientChannel : ICdmService, IClientChannel
    {
    }
}
