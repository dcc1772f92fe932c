using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of IPharmacyCdmService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface IPharmacyCdmServiceClientChannel : IPharmacyCdmService, IClientChannel
    {
    }
}
