/*
 * Reads an enum's EnumResourceAttribute once, at construction, and uses the resource class it
 * names to turn member names into localized text. Lookups go through that class's static
 * ResourceManager property, found by reflection. When the attribute, the property or the manager
 * is missing, plain member names are returned instead. Nullable enum types are unwrapped, so both
 * forms resolve to the same enum.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Helper
{
    internal class EnumResourceAttributeHelper
    {
        private readonly Type _enumType;
        private readonly Type _resourceType;

        public EnumResourceAttributeHelper(Type enumType)
        {
            if (enumType.IsGenericType && enumType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                // Nullable type.
                _enumType = Nullable.GetUnderlyingType(enumType);
            }
            else
            {
                // Non-nullable type.
                _enumType = enumType;
            }

            // Only the first attribute declared on the enum itself is used; without one,
            // _resourceType stays null.
            var attribute = _enumType.GetCustomAttributes(typeof(EnumResourceAttribute), false).Cast<EnumResourceAttribute>().FirstOrDefault();
            if (attribute != null)
                _resourceType = attribute.ResourceType;
        }

        public string GetLocalizedText(object value, CultureInfo culture = null)
        {
            // GetName returns null for a value with no member, so an unknown value yields null on
            // every path.
            var name = System.Enum.GetName(_enumType, value);
            if (_resourceType == null)
                return name;

            // Both public and non-public static properties are accepted.
            var mi = _resourceType.GetProperty("ResourceManager", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            if (mi == null)
                return name;

            var resMan = mi.GetGetMethod(true).Invoke(null, null) as ResourceManager;
            if (resMan == null)
                return name;

            if (culture == null)
                culture = Thread.CurrentThread.CurrentUICulture;
            if (name == null)
                return null;
            // The member name is the resource key; a key missing from the resources gives null.
            return resMan.GetString(name, culture);
        }

        public string GetFlagLocalizedText(System.Collections.Generic.IEnumerable<object> value, CultureInfo culture = null, string joinString = " + ")
        {
            // Undefined values become null entries in this array.
            var valueStrings = value.Select(v => System.Enum.GetName(_enumType, v)).ToArray();
            if (_resourceType == null)
                return string.Join(joinString, valueStrings);

            var mi = _resourceType.GetProperty("ResourceManager", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            if (mi == null)
                return string.Join(joinString, valueStrings);
            var rm = mi.GetGetMethod(true);
            var resMan = rm.Invoke(null, null) as ResourceManager;
            if (resMan == null)
                return string.Join(joinString, valueStrings);

            if (culture == null)
                culture = Thread.CurrentThread.CurrentUICulture;

            // An empty set of flags gives an empty string.
            if (valueStrings.Length == 0)
                return string.Empty;

            // Null names are dropped here before the lookup. In the fallback branches above they
            // are joined instead, as empty text between separators.
            var localizedValues = valueStrings.Where(v => v != null).Select(v => resMan.GetString(v, culture));
            return string.Join(joinString, localizedValues);
        }
    }
}
