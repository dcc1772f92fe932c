/*
 * Mapping target filter keyed by a mapping identifier attribute. The nullable type and subtype
 * carry no XmlAttribute, so they are written as child elements instead.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class MappingTargetExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid MappingUniqueId;
        public int? MappingType { get; set; }
        public long? MappingSubType { get; set; }
    }
}
