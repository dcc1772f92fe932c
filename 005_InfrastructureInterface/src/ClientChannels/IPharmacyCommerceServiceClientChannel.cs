using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IPharmacyCommerceService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IPharmacyCommerceServiceClientChannel : IPharmacyCommerceService, IClientChannel
    {
    }
}
