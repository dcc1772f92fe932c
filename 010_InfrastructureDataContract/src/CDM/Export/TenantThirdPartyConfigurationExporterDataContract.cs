using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract TenantThirdPartyConfiguration
    /// </summary>
    [XmlRoot("TenantThirdPartyConfiguration")]
    public class TenantThirdPartyConfigurationExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to AccountName
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Gets or sets to ThirdParty
        /// </summary>
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }

        /// <summary>
        /// Gets or sets to Tenant
        /// </summary>
        public TenantAttributeExporterDataContract Tenant { get; set; }

        /// <summary>
        /// Gets or sets to Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets to ExpirationDate
        /// </summary>
        public string ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets to PharmacyLicense
        /// </summary>
        public string PharmacyLicense { get; set; }

        /// <summary>
        /// Gets or sets to TimeZone
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Gets or sets to Certificate
        /// </summary>
        public string Certificate { get; set; }

        /// <summary>
        /// Gets or sets to PasswordCertificate
        /// </summary>
        public string PasswordCertificate { get; set; }

        /// <summary>
        /// Gets or sets to CurrentOID
        /// </summary>
        public string CurrentOID { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to InsuranceMessagesToSkip
        /// </summary>
        public string InsuranceMessagesToSkip
        {
            // Serialized as one plain string. Any list of messages inside it is kept in whatever
            // separator format the caller chose. A null value omits the element, while an empty
            // string writes an empty one, and readers may treat those two cases differently.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to AdditionalFee
        /// </summary>
        public string AdditionalFee { get; set; }

        /// <summary>
        /// Gets or sets to PricingPolicy
        /// </summary>
        public PricingPolicyAttributeExporterDataContract PricingPolicy { get; set; }

        /// <summary>
        /// Gets or sets to ClaimCompliancePackFee
        /// </summary>
        public string ClaimCompliancePackFee { get; set; }

        /// <summary>
        /// Gets or sets to IsOTCProductCovered
        /// </summary>
        public string IsOTCProductCovered { get; set; }
    }
}
