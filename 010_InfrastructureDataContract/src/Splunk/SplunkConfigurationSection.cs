/*
 * Reads the Splunk url and index from the splunkConfiguration section of the application
 * configuration. GetSplunkConfiguration then copies them into a plain SplunkConfiguration.
 */
using System.Configuration;

namespace Infrastructure.DataContract.Splunk
{
    public class SplunkConfigurationSection : ConfigurationSection
    {
        public static SplunkConfigurationSection Instance
        {
            // The as cast yields null when the section is absent or has another type, so callers
            // must check Instance for null.
            get { return ConfigurationManager.GetSection("splunkConfiguration") as SplunkConfigurationSection; }
        }

        [ConfigurationProperty("url", IsRequired = true, DefaultValue = "")]
        public string Url
        {
            // A null stored value becomes an empty string before the cast, so this getter returns
            // text rather than null for a missing url.
            get { return (this["url"] ?? "") as string; }
            set { this["url"] = value; }
        }

        [ConfigurationProperty("index", IsRequired = true, DefaultValue = "")]
        public string Index
        {
            get { return (this["index"] ?? "") as string; }
            set { this["index"] = value; }
        }

        /// <summary>
        /// Returns a new, detached object, so later changes to the section do not reach it.
        /// </summary>
        public SplunkConfiguration GetSplunkConfiguration()
        {
            return new SplunkConfiguration()
            {
                Url = this.Url,
                Index = this.Index
            };
        }
    }
}
