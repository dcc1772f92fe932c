/*
 * Configuration element describing the token service: issuer name, signing and encryption
 * certificate subject names, the token service type name, whether applies-to checks are on, the
 * allowed applies-to URIs and token lifetimes. Each value is read and written through the base
 * class's property bag under the attribute name given in its ConfigurationProperty attribute.
 */
using System.Configuration;

namespace Infrastructure.Server.STS.Configuration
{
    public class ServiceElement : ConfigurationElement, IServiceElement
    {        
        [ConfigurationProperty("issuerName", IsRequired = true, DefaultValue = "Unknown")]
        public string IssuerName
        {
            get
            {
                return this["issuerName"].ToString();
            }

            set
            {
                this["issuerName"] = value;
            }
        }

        [ConfigurationProperty("signingCertificateName", IsRequired = true, DefaultValue = "")]
        public string SigningCertificateName
        {
            get
            {
                return this["signingCertificateName"].ToString();
            }

            set
            {
                this["signingCertificateName"] = value;
            }
        }

        [ConfigurationProperty("encryptionCertificateName", IsRequired = true, DefaultValue = "")]
        public string EncryptionCertificateName
        {
            get
            {
                return this["encryptionCertificateName"].ToString();
            }

            set
            {
                this["encryptionCertificateName"] = value;
            }
        }

        [ConfigurationProperty("enableAppliesToValidation", IsRequired = true, DefaultValue = false)]
        public bool EnableAppliesToValidation
        {
            get
            {
                // The stored value is a bool, so ToString yields "True" or "False", which
                // bool.Parse accepts; when the attribute is absent the default false is parsed.
                return bool.Parse(this["enableAppliesToValidation"].ToString());
            }

            set
            {
                this["enableAppliesToValidation"] = value;
            }
        }

        [ConfigurationProperty("securityTokenServiceType", IsRequired = true)]
        public string SecurityTokenServiceType
        {
            get
            {
                return this["securityTokenServiceType"].ToString();
            }

            set
            {
                this["securityTokenServiceType"] = value;
            }
        }

        [ConfigurationProperty("appliesTo", IsRequired = false)]
        public ServiceApplyToCollection AppliesTo
        {
            get
            {
                // If the stored value is not a ServiceApplyToCollection, a new empty collection is
                // returned; it is not stored back, so entries added to it are not kept.
                return this["appliesTo"] as ServiceApplyToCollection ?? new ServiceApplyToCollection();
            }

            set
            {
                this["appliesTo"] = value;
            }
        }

        /// <summary>
        /// Lifetimes stay as strings in the hours:minutes:seconds form of the default, where
        /// "24:00:00" is twenty-four hours; this element does not parse or check them.
        /// </summary>
        [ConfigurationProperty("defaultTokenLifetime", DefaultValue = "24:00:00")]
        public string DefaultTokenLifetime
        {
            get
            {
                return (string)this["defaultTokenLifetime"];
            }
            set
            {
                this["defaultTokenLifetime"] = value;
            }
        }

        [ConfigurationProperty("maximumTokenLifetime", DefaultValue = "24:00:00")]
        public string MaximumTokenLifetime
        {
            get
            {
                return (string)this["maximumTokenLifetime"];
            }
            set
            {
                this["maximumTokenLifetime"] = value;
            }
        }
    }
}
