/*
 * Maps one fee code line of an XML pricing grid table. Each property reads from and writes to the
 * lowercase element named in its XmlElement attribute, such as mincost or round_item. Every value
 * stays a string, so any number parsing happens outside this class.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.XMLPricingGrid
{
    [XmlRoot("line")]
    public class XmlPricingGridLineFeeCode
    {
        /// <summary>
        /// Read from the type attribute of the line element, not from a child element.
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlElement("code")]
        public string Code { get; set; }

        [XmlElement("grid_item")]
        public string GridItem { get; set; }

        [XmlElement("scale")]
        public string Scale { get; set; }

        [XmlElement("mincost")]
        public string MinCost { get; set; }

        [XmlElement("pct")]
        public string Pct { get; set; }

        [XmlElement("pct_type")]
        public string PctType { get; set; }

        [XmlElement("fixed")]
        public string Fixed { get; set; }

        [XmlElement("minhon")]
        public string MinHon { get; set; }

        [XmlElement("maxhon")]
        public string MaxHon { get; set; }

        [XmlElement("round_item")]
        public string RoundItem { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }
    }
}
