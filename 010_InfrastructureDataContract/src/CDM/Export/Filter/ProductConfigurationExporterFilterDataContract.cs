/*
 * Product configuration filter that can select by product identifier, UPC or identifier string,
 * with an ExcludeUniqueId flag. All four members are written as XML attributes.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class ProductConfigurationExporterFilterDataContract : BaseExporterFilterDataContract
    {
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
