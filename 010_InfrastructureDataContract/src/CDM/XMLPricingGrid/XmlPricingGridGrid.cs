/*
 * Maps a pricing grid XML element for XmlSerializer. XmlPricingGridGrid inherits the id, type and
 * linetype attributes and the description element from its base class, and adds option, limit,
 * substitute and the line children. Every value stays a raw string.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.XMLPricingGrid
{
    public class XmlPricingGridBaseGrid
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlAttribute("linetype")]
        public string LineType { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }
    }

    [XmlRoot("grid")]
    public class XmlPricingGridGrid : XmlPricingGridBaseGrid
    {
        [XmlAttribute("option")]
        public string Option { get; set; }

        [XmlElement("substitute")]
        public string Substitute { get; set; }

        [XmlAttribute("limit")]
        public string Limit { get; set; }

        /// <summary>
        /// Each line element directly under grid becomes one list entry, with no wrapping container
        /// element.
        /// </summary>
        [XmlElement("line")]
        public List<XmlPricingGridLine> Lines { get; set; }
    }
}
