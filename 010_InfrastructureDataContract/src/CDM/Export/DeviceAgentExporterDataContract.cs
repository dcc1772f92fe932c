/*
 * Shapes a device agent for XML export with a DeviceAgent root element in no namespace. IsExternal
 * and Deleted are strings, so they are written exactly as set, and each Devices entry becomes a
 * Device element inside a Devices wrapper.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot(Namespace = null, ElementName = "DeviceAgent")]
    public class DeviceAgentExporterDataContract : BaseExporterDataContract
    {

        public string Name { get; set; }

        public string Version { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string IsExternal { get; set; }

        public WorkStationAttributeExporterDataContract WorkStation { get; set; }

        [XmlArrayItem("Device")]
        public DeviceExporterDataContract[] Devices { get; set; }

        public string Deleted { get; set; }
    }
}
