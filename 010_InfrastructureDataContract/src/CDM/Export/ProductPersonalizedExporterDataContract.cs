using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ProductPersonalized
    /// </summary>
    [XmlRoot("ProductPersonalized")]
    public class ProductPersonalizedExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Product
        /// </summary>
        public ProductAttributeExporterDataContract Product { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to Note
        /// </summary>
        public string Note { get; set; }
    }
}
