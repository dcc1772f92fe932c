/*
 * Returns monitoring data in two forms, a basic one and an extended one.
 */
using Monitoring.DataContract;

namespace Infrastructure.Server.Facades.Interfaces
{
    public interface IMonitoringFacade
    {
        MonitoringDataContract GetInfo();

        MonitoringExtendedDataContract GetExtendedInfo();
    }
}
