/*
 * Status values shared by the monitoring contracts, where Undefined (0) means unset.
 */
namespace Monitoring.DataContract
{
    public enum MonitoringStatus
    {
        Undefined = 0,

        Error = 1,

        Idle = 2,

        Active = 3,

        NotImplemented = 4,
    }
}
