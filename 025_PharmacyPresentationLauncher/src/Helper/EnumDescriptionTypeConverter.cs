/*
 * For string targets, finds the enum value's field by name through reflection and returns its
 * DescriptionAttribute text, falling back to the value's name. All other target types are handled
 * by EnumConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Pharmacy.Presentation.Launcher.Helper
{
    /// <summary>
    /// Converts enum values to the text of their <see cref="DescriptionAttribute"/>.
    /// </summary>
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        public EnumDescriptionTypeConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string))
                return base.ConvertTo(context, culture, value, destinationType);

            if (value != null)
            {
                // Combined flag values such as "A, B", or undefined numbers such as 42, have no
                // matching field and end up as an empty string.
                FieldInfo field = value.GetType().GetField(value.ToString());
                if (field != null)
                {
                    var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    // LocalizedDescriptionAttribute derives from DescriptionAttribute, so it is
                    // found here too and its resource text is used.
                    return attributes.Length > 0 && !string.IsNullOrEmpty(attributes[0].Description)
                        ? attributes[0].Description
                        : value.ToString();
                }
            }

            return string.Empty;
        }
    }
}
