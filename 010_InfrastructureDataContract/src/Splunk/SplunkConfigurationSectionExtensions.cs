/*
 * Turns a property-access lambda on SplunkConfigurationSection into the key named in that
 * property's ConfigurationProperty attribute. For example, s => s.Index yields "index". Any lambda
 * that is not a plain property access on this type yields null.
 */
using System;
using System.Configuration;
using System.Linq.Expressions;
using System.Reflection;

namespace Infrastructure.DataContract.Splunk
{
    public static class SplunkConfigurationSectionExtensions
    {
        /// <summary>
        /// Get the best possible property name for the supplied expression
        /// </summary>
        public static string GetConfigurationPropertyName<TProperty>(this SplunkConfigurationSection source, Expression<Func<SplunkConfigurationSection, TProperty>> propertyLambda)
        {
            Type type = typeof(SplunkConfigurationSection);

            // Method calls, and bodies wrapped in a Convert node by a cast, are not
            // MemberExpressions, so they return null here.
            MemberExpression member = propertyLambda.Body as MemberExpression;
            if (member == null) return null;

            PropertyInfo propInfo = member.Member as PropertyInfo;
            if (propInfo == null) return null;

            // Rejects properties reflected from a type that is neither this section nor one of its
            // base types.
            if (type != propInfo.ReflectedType &&
                !type.IsSubclassOf(propInfo.ReflectedType)) return null;

            ConfigurationPropertyAttribute propertyAtt = propInfo.GetCustomAttribute(typeof(ConfigurationPropertyAttribute)) as ConfigurationPropertyAttribute;

            // A property without the attribute, such as Instance, gives null rather than its C#
            // name.
            return propertyAtt != null ? propertyAtt.Name : null;
        }
    }
}
