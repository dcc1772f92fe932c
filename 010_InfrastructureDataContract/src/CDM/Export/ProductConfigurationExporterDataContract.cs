using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ProductConfiguration
    /// </summary>
    [XmlRoot("ProductConfiguration")]
    public class ProductConfigurationExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to ProductUniqueId
        /// </summary>
        [XmlAttribute]
        public string ProductUniqueId { get; set; }

        /// <summary>
        /// Gets or sets to Product
        /// </summary>
        public ProductAttributeExporterDataContract Product { get; set; }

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
        /// Gets or sets the public insurer priority.
        /// </summary>
        /// <value>The public insurer priority.</value>
        public string PublicInsurerPriority { get; set; }
        
        /// <summary>
        /// Gets or sets the private insurer priority.
        /// </summary>
        /// <value>The private insurer priority.</value>
        public string PrivateInsurerPriority { get; set; }
    }
}
