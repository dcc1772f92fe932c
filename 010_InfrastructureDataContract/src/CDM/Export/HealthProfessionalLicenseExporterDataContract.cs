using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract HealthProfessionalLicense
    /// </summary>
    [XmlRoot("HealthProfessionalLicense")]
    public class HealthProfessionalLicenseExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to HealthProfessional
        /// </summary>
        public HealthProfessionalAttributeExporterDataContract HealthProfessional { get; set; }

        /// <summary>
        /// Gets or sets to License
        /// </summary>
        [XmlElement(ElementName = "Value")]
        public string License { get; set; }

        /// <summary>
        /// Gets or sets to LicenseType
        /// </summary>
        public string LicenseType { get; set; }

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
