/*
 * Inventory export filter that can select by pack, product, UPC or identifier, with an
 * ExcludeUniqueId flag. Every member is written as an XML attribute; PackUniqueId is a public
 * field, which the serializer treats like a property.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class InventoryExporterFilterDataContract : BaseExporterFilterDataContract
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
