/*
 * Device configuration filter with a device identifier, written as an XML attribute even though it
 * is a plain public field.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class DeviceConfigurationExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid DeviceUniqueId;
    }
}
