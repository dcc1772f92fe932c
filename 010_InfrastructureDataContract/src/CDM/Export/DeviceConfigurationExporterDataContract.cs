/*
 * Shapes one device parameter value for XML export. The record links a device and a parameter
 * through empty attribute contracts and holds the value itself as a string.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("DeviceConfiguration")]
    public class DeviceConfigurationExporterDataContract : BaseExporterDataContract
    {
        public DeviceAttributeExporterDataContract Device { get; set; }

        public DeviceParameterAttributeExporterDataContract DeviceParameter { get; set; }

        public string Value { get; set; }

        public string Deleted { get; set; }
    }

    public class DeviceAttributeExporterDataContract : BaseExporterDataContract
    { 
    }

    public class DeviceParameterAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
