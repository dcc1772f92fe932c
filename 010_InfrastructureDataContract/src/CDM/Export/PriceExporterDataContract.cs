/*
 * Single pack price with a start date and the previous price value, all held as strings.
 * PackUniqueId is an XML attribute on the Price element, while Product and Pack are written as
 * reference child elements.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("Price")]
    public class PriceExporterDataContract : BaseExporterDataContract
    {
        [XmlAttribute]
        public string PackUniqueId { get; set; }
        public ProductAttributeExporterDataContract Product { get; set; }
        public string PriceValue { get; set; }
        public string StartDate { get; set; }
        public string PreviousPriceValue { get; set; }
        public PackAttributeExporterDataContract Pack { get; set; }
        public string PriceType { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }
}
