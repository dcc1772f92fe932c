/*
 * Defines the provider contract behind the default security context and the configuration section
 * that names its implementation type. The section is read once from the
 * securityContextProviderSection element, and GetProviderInstance creates a fresh provider from
 * the configured type name on every call.
 */
using System;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Context;
using System.Configuration;

namespace Infrastructure.Common.Context
{
    public abstract class SecurityContextInstanceProvider
    {
        public abstract ISecurityContextInstance GetSecurityContextItem();
        public abstract void SetSecurityContextItem(ISecurityContextInstance securityContextInstance);
    }

    public class SecurityContextProviderSection : ConfigurationSection
    {
        #region Fields

        /// <summary>
        /// Lazy loads the section once per AppDomain, thread-safely by default; Instance is null
        /// when the element is missing or is not of this type.
        /// </summary>
        private static readonly Lazy<SecurityContextProviderSection> Section = new Lazy<SecurityContextProviderSection>(() => ConfigurationManager.GetSection("securityContextProviderSection") as SecurityContextProviderSection);

        public static SecurityContextProviderSection Instance => Section.Value;

        #endregion

        #region Properties
        [ConfigurationProperty("providerType")]
        public string ProviderType
        {
            get { return (this["providerType"] ?? "") as string; }
            set { this["providerType"] = value; }
        }

        #endregion

        #region Method
        public SecurityContextInstanceProvider GetProviderInstance()
        {
            if (string.IsNullOrEmpty(ProviderType))
            {
                return null;
            }

            // Type.GetType needs an assembly-qualified name here unless the type lives in the
            // calling assembly or mscorlib.
            return (SecurityContextInstanceProvider)Activator.CreateInstance(Type.GetType(ProviderType));
        }
        #endregion
    }

}
