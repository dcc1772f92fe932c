using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract MappingTarget
    /// </summary>
    [XmlRoot("MappingTarget")]
    public class MappingTargetExporterDataContract : BaseExporterDataContract
    {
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
        /// Gets or sets to ReferenceCode
        /// </summary>
        public string ReferenceCode { get; set; }

        /// <summary>
        /// Gets or sets to ReferenceId
        /// </summary>
        public string ReferenceId { get; set; }

        /// <summary>
        /// Gets or sets to ReferenceUniqueId
        /// </summary>
        public string ReferenceUniqueId { get; set; }

        /// <summary>
        /// Gets or sets to ApplicationUserLogin
        /// </summary>
        public string ApplicationUserLogin { get; set; }

        /// <summary>
        /// Gets or sets to Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets to Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets to Mapping
        /// </summary>
        public MappingAttributeExporterDataContract Mapping { get; set; }

        /// <summary>
        /// Gets or sets to Note
        /// </summary>
        public string Note { get; set; }
    }
}
