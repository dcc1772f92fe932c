using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IPrescriptionService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IPrescriptionServiceClientChannel : IPrescriptionService, IClientChannel
    {
    }
}
