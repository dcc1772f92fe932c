using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract HealthProfessionalRestriction
    /// </summary>
    [XmlRoot("HealthProfessionalRestriction")]
    public class HealthProfessionalRestrictionExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to HealthProfessional
        /// </summary>
        public HealthProfessionalAttributeExporterDataContract HealthProfessional { get; set; }

        /// <summary>
        /// Gets or sets to Restriction
        /// </summary>
        public string Restriction { get; set; }

        /// <summary>
        /// Gets or sets to StartDate
        /// </summary>
        public string StartDate { get; set; }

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
