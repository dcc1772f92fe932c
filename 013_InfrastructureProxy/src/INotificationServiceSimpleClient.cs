using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Pharmacy.DataContract.CompliancePack;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface INotificationServiceSimpleClient
    {
        /// <summary>
        /// Publishes the Compliance Pack Changed Event
        /// </summary>
        /// <param name="request">Datacontract that contains parameters to publish the Compliance Pack Changed Event</param>
        void PublishCompliancePackChanged(CompliancePackChangedDataContract request);
    }
}
