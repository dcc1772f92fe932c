/*
 * Reads the Splunk url and index from the "splunkConfiguration" section of the application
 * configuration and copies them into a plain SplunkConfiguration object. Instance asks
 * ConfigurationManager for the section on every access, and GetSplunkConfiguration takes a
 * snapshot of its two values. The extension method turns a property lambda back into the
 * configuration attribute name declared on that property.
 */
using System;
using System.Configuration;
using System.Linq.Expressions;
using System.Reflection;

namespace Infrastructure.DataContract.Splunk
{
    public class SplunkConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// The section is looked up on every read and is not cached. The as cast yields null when
        /// the section is absent or registered with another type, so callers must check the result
        /// before using it.
        /// </summary>
        public static SplunkConfigurationSection Instance
        {
            get
            {
                return ConfigurationManager.GetSection("splunkConfiguration") as SplunkConfigurationSection;
            }
        }

        [ConfigurationProperty("url", IsRequired = true, DefaultValue = "")]
        public string Url
        {
            // The ?? fallback gives callers an empty string where the stored value is null.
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
        /// Copies the current values into a detached SplunkConfiguration, so later changes to
        /// either object do not reach the other.
        /// </summary>
        public SplunkConfiguration GetSplunkConfiguration()
        {
            return new SplunkConfiguration
            {
                Url = this.Url,
                Index = this.Index
            };
        }
    }

    public static class SplunkConfigurationSectionExtensions
    {
        /// <summary>
        /// Returns the name given to ConfigurationPropertyAttribute on the property the lambda
        /// selects, e.g. s =&gt; s.Url gives "url". It returns null when the lambda body is not a
        /// member access, when it names a field, when the property belongs to an unrelated type, or
        /// when the property has no such attribute. The source argument is never read; it only lets
        /// the method be called as an extension.
        /// </summary>
        public static string GetConfigurationPropertyName<TProperty>(
            this SplunkConfigurationSection source,
            Expression<Func<SplunkConfigurationSection, TProperty>> propertyLambda)
        {
            var type = typeof(SplunkConfigurationSection);

            var member = propertyLambda.Body as MemberExpression;
            if (member == null)
                return null;

            // A lambda that selects a field passes the member check above but fails here.
            var propInfo = member.Member as System.Reflection.PropertyInfo;
            if (propInfo == null)
                return null;

            // Accepts properties reflected from SplunkConfigurationSection itself or from one of
            // its base types.
            if (type != propInfo.ReflectedType &&
                !type.IsSubclassOf(propInfo.ReflectedType))
                return null;

            var attr = propInfo.GetCustomAttribute(typeof(ConfigurationPropertyAttribute)) as ConfigurationPropertyAttribute;
            if (attr != null)
                return attr.Name;

            return null;
        }
    }

    /// <summary>
    /// Holds the section values without any dependency on System.Configuration. Clone returns a new
    /// instance with the same Url and Index.
    /// </summary>
    public class SplunkConfiguration : ICloneable
    {
        public string Url { get; set; }
        public string Index { get; set; }

        public object Clone()
        {
            return new SplunkConfiguration
            {
                Url = this.Url,
                Index = this.Index
            };
        }
    }
}
