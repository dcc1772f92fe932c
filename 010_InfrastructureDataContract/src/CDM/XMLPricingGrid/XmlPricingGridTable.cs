/*
 * Maps a table XML pricing grid: each line child element becomes one fee code line, with no
 * wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.XMLPricingGrid
{
    [XmlRoot("table")]
    public class XmlPricingGridTable : XmlPricingGridBaseGrid
    {
        [XmlElement("line")]
        public List<XmlPricingGridLineFeeCode> Lines { get; set; }
    }
}
