/*
 * Describes a service configuration element: an issuer name, signing and encryption certificate
 * names, a switch for applies-to validation, a service type name, and an applies-to collection.
 */
using System.Configuration;

namespace Infrastructure.Server.STS.Configuration
{
    public interface IServiceElement
    {
        [ConfigurationProperty("issuerName", IsRequired = true, DefaultValue = "Unknown")]
        string IssuerName { get; set; }

        [ConfigurationProperty("signingCertificateName", IsRequired = true, DefaultValue = "")]
        string SigningCertificateName { get; set; }

        [ConfigurationProperty("encryptionCertificateName", IsRequired = true, DefaultValue = "")]
        string EncryptionCertificateName { get; set; }

        [ConfigurationProperty("enableAppliesToValidation", IsRequired = true, DefaultValue = false)]
        bool EnableAppliesToValidation { get; set; }

        [ConfigurationProperty("securityTokenServiceType", IsRequired = true)]
        string SecurityTokenServiceType { get; set; }

        /// <summary>
        /// This is the only property declared with IsRequired false.
        /// </summary>
        [ConfigurationProperty("appliesTo", IsRequired = false)]
        ServiceApplyToCollection AppliesTo { get; set; }
    }
}
