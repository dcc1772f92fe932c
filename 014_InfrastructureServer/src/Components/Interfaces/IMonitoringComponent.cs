using Monitoring.DataContract;

namespace Infrastructure.Server.Components.Interfaces
{
    public interface IMonitoringComponent
    {
        MonitoringDataContract GetInfo();
        void KeepAlive();
        MonitoringExtendedDataContract GetExtendedInfo();
    }
}
