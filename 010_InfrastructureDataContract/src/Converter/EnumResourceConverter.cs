using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.DataContract.Converter
{
    /// <summary>
    /// Converter that converts an enum to a text with localization
    /// </summary>
    /// <typeparam name="TEnum">Type of the enum</typeparam>
    public class EnumResourceConverter<TEnum> : IValueConverter
    {
        /// <summary>
        /// Converts an enum to a localized string.
        /// </summary>
        /// <param name="value">The value produced by the binding source. Must be of the type specified in TEnum</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws when value is null or is not exactly TEnum.
            var enumValue = (TEnum)value;
            return EnumHelper<TEnum>.GetLocalizedText(enumValue);
        }

        /// <summary>
        /// ConvertBack is not handled, as there is only a use-case for OneWay bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: two-way bindings that write back fail here.
            throw new NotImplementedException();
        }
    }
}
