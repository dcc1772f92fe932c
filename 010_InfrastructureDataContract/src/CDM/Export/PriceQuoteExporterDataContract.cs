/*
 * Price quote written entirely as XML attributes on one PriceQuote element, so every member is a
 * string and a null member leaves out its attribute. The pack identifier, two UPC fields, supplier
 * details and cost figures such as unit cost, total price, profit and dispensing fee sit side by
 * side with no nesting.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("PriceQuote")]
    public class PriceQuoteExporterDataContract: BaseExporterDataContract
    {
        [XmlAttribute]
        public string PackUniqueId { get; set; }
        [XmlAttribute]
        public string PackUpc { get; set; }
        [XmlAttribute]
        public string Upc { get; set; }
        [XmlAttribute]
        public string PriceCode { get; set; }
        [XmlAttribute]
        public string Duration { get; set; }
        [XmlAttribute]
        public string Quantity { get; set; }
        [XmlAttribute]
        public string SupplierCode { get; set; }
        [XmlAttribute]
        public string SupplierName { get; set; }
        [XmlAttribute]
        public string UnitAAC { get; set; }
        [XmlAttribute]
        public string SellingUnitCost { get; set; }
        [XmlAttribute]
        public string TotalPrice { get; set; }
        [XmlAttribute]
        public string Profit { get; set; }
        [XmlAttribute]
        public string DispensingFee { get; set; }
    }
}
