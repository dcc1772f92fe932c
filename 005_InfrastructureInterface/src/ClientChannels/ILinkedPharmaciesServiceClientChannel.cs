using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of ILinkedPharmaciesService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface ILinkedPharmaciesServiceClientChannel : ILinkedPharmaciesService, IClientChannel
    {
    }
}
