/*
 * Configuration export filter keyed by an owner identifier, with an AllCascade flag; both members
 * are serialized as XML attributes of the filter element.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class ConfigurationExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid OwnerUniqueId { get; set; }
        [XmlAttribute]
        public bool AllCascade { get; set; }
    }
}
