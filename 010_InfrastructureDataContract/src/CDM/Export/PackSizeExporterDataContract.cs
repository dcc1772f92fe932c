using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract PackSize
    /// </summary>
    [XmlRoot("PackSize")]
    public class PackSizeExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Pack
        /// </summary>
        public PackAttributeExporterDataContract Pack { get; set; }

        /// <summary>
        /// Gets or sets to Level
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        /// Gets or sets to Quantity
        /// </summary>
        public string Quantity { get; set; }

        /// <summary>
        /// Gets or sets to PackUnit
        /// </summary>
        public PackUnitAttributeExporterDataContract PackUnit { get; set; }

        /// <summary>
        /// Gets or sets to Upc
        /// </summary>
        public string Upc { get; set; }

        /// <summary>
        /// Gets or sets to PreviousUpc
        /// </summary>
        public string PreviousUpc { get; set; }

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
