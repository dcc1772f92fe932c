/*
 * Maps one line element of a pricing grid: a type attribute plus the price, hon_type, hon,
 * quantity, link, period and maxhon child elements. Nothing is parsed or checked here, so all
 * values stay strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.XMLPricingGrid
{
    /// <summary>
    /// This root name only matters when a line is the document root; inside a grid, the name comes
    /// from Lines.
    /// </summary>
    [XmlRoot("line")]
    public class XmlPricingGridLine
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlElement("price")]
        public string Price { get; set; }

        [XmlElement("hon_type")]
        public string HonType { get; set; }

        [XmlElement("hon")]
        public string Hon { get; set; }

        [XmlElement("quantity")]
        public string Quantity { get; set; }

        [XmlElement("link")]
        public string Link { get; set; }

        [XmlElement("period")]
        public string Period { get; set; }

        [XmlElement("maxhon")]
        public string MaxHon { get; set; }
    }
}
