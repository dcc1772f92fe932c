using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ProductSig
    /// </summary>
    [XmlRoot("ProductSig")]
    public class ProductSigExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Sig
        /// </summary>
        public SigAttributeExporterDataContract Sig { get; set; }

        /// <summary>
        /// Gets or sets to Product
        /// </summary>
        public ProductAttributeExporterDataContract Product { get; set; }

        /// <summary>
        /// Gets or sets to Default
        /// </summary>
        public string Default { get; set; }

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
