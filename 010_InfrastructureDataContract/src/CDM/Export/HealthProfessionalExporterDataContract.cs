using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract HealthProfessional
    /// </summary>
    [XmlRoot("HealthProfessional")]
    public class HealthProfessionalExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets to Initials
        /// </summary>
        public string Initials { get; set; }

        /// <summary>
        /// Gets or sets to FirstName
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets to LastName
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets to Gender
        /// </summary>
        public string Gender { get; set; }

        /// <summary>
        /// Gets or sets to Language
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Gets or sets to Active
        /// </summary>
        public string Active { get; set; }

        /// <summary>
        /// Gets or sets to Address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets to City
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets to Province
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// Gets or sets to PostalCode
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets to PhoneNumber
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets to FaxNumber
        /// </summary>
        public string FaxNumber { get; set; }

        /// <summary>
        /// Gets or sets to EmailAddress
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets to ProfessionalType
        /// </summary>
        public ProfessionalTypeAttributeExporterDataContract ProfessionalType { get; set; }

        /// <summary>
        /// Gets or sets to HealthProfessionalLicenses
        /// </summary>
        [XmlArrayItem(Namespace = "jsonArray", ElementName = "HealthProfessionalLicense")]
        public HealthProfessionalLicenseExporterDataContract[] HealthProfessionalLicenses { get; set; }

        /// <summary>
        /// Gets or sets to HealthProfessionalRestrictions
        /// </summary>
        [XmlArrayItem(Namespace = "jsonArray", ElementName = "HealthProfessionalRestriction")]
        public HealthProfessionalRestrictionExporterDataContract[] HealthProfessionalRestrictions { get; set; }

        /// <summary>
        /// Gets or sets to HealthProfessionalSpecialties
        /// </summary>
        [XmlArrayItem(Namespace = "jsonArray", ElementName = "HealthProfessionalSpecialty")]
        public HealthProfessionalSpecialtyExporterDataContract[] HealthProfessionalSpecialties { get; set; }

        /// <summary>
        /// Gets or sets to HealthProfessionalEstablishments
        /// </summary>
        [XmlArrayItem(Namespace = "jsonArray", ElementName = "HealthProfessionalEstablishment")]
        public HealthProfessionalEstablishmentExporterDataContract[] HealthProfessionalEstablishments { get; set; }

        /// <summary>
        /// Gets or sets to HealthProfessionalConfiguration
        /// </summary>
        public HealthProfessionalConfigurationExporterDataContract HealthProfessionalConfiguration { get; set; }

        /// <summary>
        /// Gets or sets to HealthProfessionalPersonalized
        /// </summary>
        public HealthProfessionalPersonalizedExporterDataContract HealthProfessionalPersonalized { get; set; }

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
