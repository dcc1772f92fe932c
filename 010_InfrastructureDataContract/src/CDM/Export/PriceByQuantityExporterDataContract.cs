/*
 * Price that applies to a given quantity of a pack. The pack is named twice: as a PackUniqueId XML
 * attribute and as a reference child element. The product reference, price and quantity are
 * written as child elements, with values as text.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("PriceByQuantity")]
    public class PriceByQuantityExporterDataContract : BaseExporterDataContract
    {
        [XmlAttribute]
        public string PackUniqueId { get; set; }
        public ProductAttributeExporterDataContract Product { get; set; }
        public string PriceValue { get; set; }
        public PackAttributeExporterDataContract Pack { get; set; }
        public string Quantity { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }
}
