/*
 * Pack configuration filter that can select by pack, product, UPC or identifier, with an
 * ExcludeUniqueId flag. All five members are XML attributes; PackUniqueId is a plain field, which
 * the serializer handles like a property.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class PackConfigurationExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid PackUniqueId;
        [XmlAttribute]
        public Guid ProductUniqueId { get; set; }
        [XmlAttribute]
        public string Upc { get; set; }
        [XmlAttribute]
        public string Identifier { get; set; }
        [XmlAttribute]
        public bool ExcludeUniqueId { get; set; }
    }
}
