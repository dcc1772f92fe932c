using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.VersionControl
{
    /// <summary>
    /// Asks the version control service for the server information of a workstation.
    /// </summary>
    [DataContract]
    public class ReadServerInfoDataContract
    {
        [DataMember]
        public Guid WorkStation { get; set; }
    }

    /// <summary>
    /// The server a workstation works with: its address and version, and where diagnostics and
    /// logs (Splunk) go.
    /// </summary>
    [DataContract]
    public class ServerInfoDataContract
    {
        [DataMember]
        public string ServerUrl { get; set; }

        [DataMember]
        public string ServerVersion { get; set; }

        [DataMember]
        public string DiagnosticHost { get; set; }

        [DataMember]
        public string SplunkIndex { get; set; }

        [DataMember]
        public string SplunkUrl { get; set; }
    }

    /// <summary>
    /// Reports a client workstation of a tenant to the statistics service.
    /// </summary>
    [DataContract]
    public class ClientWorkstationInfoDataContract
    {
        [DataMember]
        public string TenantName { get; set; }

        [DataMember]
        public Guid WorkStationId { get; set; }
    }

    /// <summary>
    /// The client versions that the server supports.
    /// </summary>
    [DataContract]
    public class CurrentServerVersion
    {
        [DataMember]
        public string ServerVersion { get; set; }
    }
}
