using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Globalization;

namespace Infrastructure.DataContract.Helper
{
    using Enum = System.Enum;

    /// <summary>
    /// Static methods that works with enum attributes
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the localized text for an enum value.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        /// <param name="culture">The current culture. If null, this parameters is initialized with UI thread current culture.</param>
        /// <returns>Localized text corresponding to the given enum value, or empty if EnumResourceAttribute is not defined (or enumValue is null).</returns>
        public static string GetLocalizedText(Enum enumValue, CultureInfo culture = null)
        {
            if (enumValue == null)
                return string.Empty;
            var attributesHelper = new EnumResourceAttributeHelper(enumValue.GetType());
            return attributesHelper.GetLocalizedText(enumValue, culture);
        }

        /// <summary>
        /// Gets the localized text for an enum value that has Flags attribute.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Localizes combined value separated by coma</returns>
        public static string GetFlagLocalizedText(Enum enumValue, CultureInfo culture = null)
        {
            // A null enumValue throws here, unlike GetLocalizedText.
            var attributesHelper = new EnumResourceAttributeHelper(enumValue.GetType());
            return attributesHelper.GetFlagLocalizedText(GetFlags(enumValue), culture, ", ");
        }

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        /// <returns>Individual flags from given value</returns>
        public static IEnumerable<Enum> GetFlags(object enumValue)
        {
            // The casts to int assume an int-based enum. A zero member matches only when the value
            // itself is zero, because HasFlag(0) is always true; example: Read|Write yields Read
            // and Write but not None.
            return Enum.GetValues(enumValue.GetType()).Cast<Enum>().Where(v => (int)(object)v > 0 ? ((Enum)enumValue).HasFlag(v) : (int)enumValue == 0);
        }        

        /// <summary>
        /// Method to get description attribute for an enum value
        /// </summary>
        /// <param name="value">The enum value</param>
        /// <returns>Description</returns>
        public static string GetEnumDescription(Enum value)
        {
            if (value == null)
                return string.Empty;
            // For a combined flags value or an undefined number, ToString does not name a field,
            // so fi is null and the next line throws.
            var fi = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Without a Description attribute, the member name is returned.
            if (attributes.Length == 0)
                return value.ToString();
            return attributes[0].Description;
        }

        public static bool AttributeIsDefined<TAttribute>(Enum value) where TAttribute: Attribute
        {
            if (value == null)
                return false;
            // This throws for values that do not name a single declared member, as in
            // GetEnumDescription.
            return value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(TAttribute), false).Length != 0;
        }

        public static TAttribute GetAttribute<TAttribute>(Enum value) where TAttribute: Attribute
        {
            var type = value.GetType();
            // GetName returns null for an undefined value, and GetField then throws.
            var name = Enum.GetName(type, value);
            return type.GetField(name)
                .GetCustomAttributes(false).OfType<TAttribute>()
                .SingleOrDefault();
        }
    }
}
