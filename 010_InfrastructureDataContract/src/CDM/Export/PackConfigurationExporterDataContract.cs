using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract PackConfiguration
    /// </summary>
    [XmlRoot("PackConfiguration")]
    public class PackConfigurationExporterDataContract : BaseExporterDataContract
    {

        /// <summary>
        /// Gets or sets to PackUniqueId
        /// </summary>
        [XmlAttribute]
        public string PackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets to Pack
        /// </summary>
        public PackAttributeExporterDataContract Pack { get; set; }

        /// <summary>
        /// Gets or sets to FeeCode
        /// </summary>
        public string FeeCode { get; set; }

        /// <summary>
        /// Gets or sets to FeeSession
        /// </summary>
        public string FeeSession { get; set; }

        /// <summary>
        /// Gets or sets to Markup
        /// </summary>
        public string Markup { get; set; }

        /// <summary>
        /// Gets or sets to ImportRestricted
        /// </summary>
        public string ImportRestricted { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets the reset to default.
        /// </summary>
        /// <value>The reset to default.</value>
        public string ResetToDefault { get; set; }

        /// <summary>
        /// Gets or sets to ApplyWholesalerMarkupCeiling
        /// </summary>
        public string ApplyWholesalerMarkupCeiling { get; set; }
    }
}
