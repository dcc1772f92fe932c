using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IPharmacyLinkService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IPharmacyLinkServiceClientChannel : IPharmacyLinkService, IClientChannel
    {
    }
}
