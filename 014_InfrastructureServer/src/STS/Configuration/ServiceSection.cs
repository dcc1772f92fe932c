/*
 * Configuration section read once from the web configuration and shared through Instance, giving
 * access to the service element.
 */
using System;
using System.Configuration;
using System.Web.Configuration;

namespace Infrastructure.Server.STS.Configuration
{
    public class ServiceSection : ConfigurationSection
    {
        /// <summary>
        /// Lazy defers the read to the first Instance access and reuses that result; if the section
        /// is missing or of another type, Instance is null.
        /// </summary>
        private static readonly Lazy<ServiceSection> Section = new Lazy<ServiceSection>(() => WebConfigurationManager.GetSection("pharmacySecurityServiceSection") as ServiceSection);

        public static ServiceSection Instance
        {
            get { return Section.Value; }
        }                

        [ConfigurationProperty("service", IsRequired = true)]
        public ServiceElement ServiceElement
        {
            get
            {
                return this["service"] as ServiceElement ?? new ServiceElement();
            }

            set
            {
                this["service"] = value;
            }
        }
    }
}
