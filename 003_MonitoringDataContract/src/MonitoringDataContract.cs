/*
 * Serializable monitoring reports returned by the service contract. One is a basic report with
 * identity, version, timing and request counts, and the other is an extended report carrying
 * free-form string values. Both derive a status when none has been set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Monitoring.DataContract;

[DataContract]
public class MonitoringDataContract
{
    private MonitoringStatus _status;

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Host { get; set; }

    [DataMember]
    public string Version { get; set; }

    [DataMember]
    public bool? DatabaseSynchronized { get; set; }

    [DataMember]
    public MonitoringStatus Status
    {
        get
        {
            // With no status set, the status comes from IdleTime. For example, an IdleTime of 61
            // gives Idle, while 60 or less gives Active. Any explicitly set status is returned
            // unchanged.
            return _status == MonitoringStatus.Undefined ? IdleTime > 60 ? MonitoringStatus.Idle : MonitoringStatus.Active : _status;
        }

        set
        {
            _status = value;
        }
    }

    [DataMember]
    public long IdleTime { get; set; }

    [DataMember]
    public long UpTime { get; set; }

    [DataMember]
    public long ResponseTime { get; set; }

    [DataMember]
    public long RequestCount { get; set; }

    [DataMember]
    public string ErrorDetail { get; set; }
}

[DataContract]
public class MonitoringExtendedDataContract
{
    private MonitoringStatus _status;

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Host { get; set; }

    [DataMember]
    public MonitoringStatus Status
    {
        get
        {
            // An unset status always reads as Active here, since this contract has no idle time to
            // judge by.
            return _status == MonitoringStatus.Undefined ? MonitoringStatus.Active : _status;
        }

        set
        {
            _status = value;
        }
    }

    [DataMember]
    public string ErrorDetail { get; set; }

    [DataMember]
    public long ResponseTime { get; set; }

    [DataMember]
    public Dictionary<string, string> Values { get; set; }
}
