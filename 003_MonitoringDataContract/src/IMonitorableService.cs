/*
 * WCF service contract through which a service answers requests for basic or extended monitoring
 * data.
 */
using System.ServiceModel;

namespace Monitoring.DataContract;

[ServiceContract]
public interface IMonitorableService
{
    [OperationContract]
    MonitoringDataContract GetInfo();

    [OperationContract]
    MonitoringExtendedDataContract GetExtendedInfo();
}
