/*
 * Exports a pricing grid whose Data text is written as a CDATA section.
 */
using Infrastructure.DataContract.Common;
using System.Xml;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("PricingGrid")]
    public class PricingGridExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// This field is written as a Path attribute, while the Path property below becomes a Path
        /// child element, so both can appear on the same grid.
        /// </summary>
        [XmlAttribute("Path")]
        public string PathAttribute;
        public string Path { get; set; }
        public StringExporterDataContract Name { get; set; }
        public StringExporterDataContract Description { get; set; }
        [XmlIgnore]
        public string Data { get; set; }
        /// <summary>
        /// Data itself is ignored by the serializer. This getter wraps it in a new CDATA node on
        /// each call, so Data "a&lt;b" is written as &lt;![CDATA[a&lt;b]]&gt; with no escaping. The
        /// setter copies the node text back into Data.
        /// </summary>
        [XmlElement("Data")]
        public XmlCDataSection DataCDataSection
        {
            get { var doc = new XmlDocument(); return doc.CreateCDataSection(this.Data); }
            set { this.Data = value.Value; }
        }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }
}
