/*
 * Configuration element holding one required URI; the URI is also its key, so a collection of
 * these elements tells entries apart by URI.
 */
using System.Configuration;

namespace Infrastructure.Server.STS.Configuration
{
    public class ServiceApplyTo : ConfigurationElement, IServiceApplyTo
    {
        [ConfigurationProperty("uri", IsRequired = true, IsKey = true)]
        public string Uri
        {
            get
            {
                return this["uri"].ToString();
            }

            set
            {
                this["uri"] = value;
            }
        }
    }
}
