/*
 * Shapes a pack configuration for XML export, with fee, markup and restriction values kept as
 * strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("PackConfiguration")]
    public class PackConfigurationDetailExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// A public field rather than a property, marked as an attribute, so the pack id is written
        /// on the PackConfiguration element itself instead of as a child.
        /// </summary>
        [XmlAttribute]
        public string PackUniqueId;

        public PackAttributeExporterDataContract Pack { get; set; }

        [XmlElement("AdditionalInformation")]
        public PackConfigurationDetailAdditionalInformationExporterDataContract AdditionalInformation { get; set; }
        
        public string FeeCode { get; set; }
        public string FeeSession { get; set; }
        public string Markup { get; set; }
        public string ImportRestricted { get; set; }
        public string ApplyWholesalerMarkupCeiling { get; set; }

        public string Deleted { get; set; }
    }
}
