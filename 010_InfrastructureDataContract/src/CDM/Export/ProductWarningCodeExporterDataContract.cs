using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ProductWarningCode
    /// </summary>
    [XmlRoot("ProductWarningCode")]
    public class ProductWarningCodeExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Product
        /// </summary>
        public ProductAttributeExporterDataContract Product { get; set; }

        /// <summary>
        /// Gets or sets to WarningCode
        /// </summary>
        public WarningCodeAttributeExporterDataContract WarningCode { get; set; }

        /// <summary>
        /// Gets or sets to WarningPriority
        /// </summary>
        public short WarningPriority { get; set; }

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
        /// Gets or sets to Active
        /// </summary>
        public bool Active { get; set; }
    }
}
