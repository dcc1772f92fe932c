/*
 * Device export filter narrowed by a workstation identifier, written as an XML attribute from a
 * public field.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class DeviceExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid WorkStationUniqueId;
    }
}
