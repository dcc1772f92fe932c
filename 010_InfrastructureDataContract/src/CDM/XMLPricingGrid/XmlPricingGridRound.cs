/*
 * Maps a round XML pricing grid: each line child element becomes one entry in Lines, with no
 * wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.XMLPricingGrid
{
    [XmlRoot("round")]
    public class XmlPricingGridRound : XmlPricingGridBaseGrid
    {
        [XmlElement("line")]
        public List<XmlPricingGridLineRound> Lines { get; set; }
    }
}
