/*
 * Marks enum members with a display string and converts between members and those strings by
 * reflection, reading the attribute from each member's field; only parsing falls back to the field
 * name when a member has no attribute.
 */
using System;
using System.Reflection;

namespace Infrastructure.DataContract.Enum
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class EnumStringAttribute : Attribute
    {
        public string Value
        {
            get;
            set;
        }

        /// <summary>
        /// Searches the fields of CultureType whatever enum the caller has in mind: a field with
        /// the attribute matches on its Value and one without matches on its name. The first match
        /// wins, and null comes back when nothing matches.
        /// </summary>
        public static System.Enum GetEnumValueFromString(string description)
        {
            var type = typeof(CultureType);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field, typeof(EnumStringAttribute)) is EnumStringAttribute attribute)
                {
                    if (attribute.Value == description)
                    {
                        return (System.Enum)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == description)
                    {
                        return (System.Enum)field.GetValue(null);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up the member named by the value's ToString and returns its attribute Value, or
        /// null when that member has none.
        /// </summary>
        public static string ReadFromEnum(System.Enum e)
        {
            var memInfo = e.GetType().GetMember(e.ToString());
            var attributes = memInfo[0].GetCustomAttributes(typeof(EnumStringAttribute), false);
            return attributes.Length > 0 ? ((EnumStringAttribute)attributes[0]).Value : null;
        }

        /// <summary>
        /// Returns true as soon as any single member has the attribute, and false when none do.
        /// </summary>
        public static bool EnumSupportAttribute(Type enumType)
        {
            foreach (var enumValue in System.Enum.GetValues(enumType))
            {
                var memInfo = enumType.GetMember(enumValue.ToString());
                var attributes = memInfo[0].GetCustomAttributes(typeof(EnumStringAttribute), false);

                if (attributes.Length == 1)
                {
                    return true;
                }
            }

            return false;
        }

        public EnumStringAttribute(string value)
        {
            Value = value;
        }
    }
}
