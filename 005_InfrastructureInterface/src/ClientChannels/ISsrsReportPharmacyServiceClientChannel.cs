using System.ServiceModel;

namespace Infrastructure.Interface
{
    /// <summary>
    /// The channel of ISsrsReportPharmacyService: its operations and the client channel's own (open, close, abort).
    /// </summary>
    public interface ISsrsReportPharmacyServiceClientChannel : ISsrsReportPharmacyService, IClientChannel
    {
    }
}
