/*
 * Maps another line element with a type attribute and cents, arn and arn_type children, kept as
 * raw strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.XMLPricingGrid
{
    [XmlRoot("line")]
    public class XmlPricingGridLineRound
    {
        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlElement("cents")]
        public string Cents { get; set; }

        [XmlElement("arn")]
        public string Rounding { get; set; }

        [XmlElement("arn_type")]
        public string RoundingType { get; set; }
    }
}
