using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Classification
    /// </summary>
    [XmlRoot("Classification")]
    public class ClassificationExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets to Description
        /// </summary>
        public StringExporterDataContract Description { get; set; }

        /// <summary>
        /// Gets or sets to ClassificationType
        /// </summary>
        public string ClassificationType { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }
    }
}
