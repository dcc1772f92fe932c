using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ProductClassification
    /// </summary>
    [XmlRoot("ProductClassification")]
    public class ProductClassificationExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Product
        /// </summary>
        public ProductAttributeExporterDataContract Product { get; set; }

        /// <summary>
        /// Gets or sets to Classification
        /// </summary>
        public ClassificationAttributeExporterDataContract Classification { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets the reset to default.
        /// </summary>
        /// <value>The reset to default.</value>
        public string ResetToDefault { get; set; }
    }
}
