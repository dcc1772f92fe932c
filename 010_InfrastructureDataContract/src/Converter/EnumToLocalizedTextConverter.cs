using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.DataContract.Converter
{
    /// <summary>
    /// A converter that automatically calls EnumHelper.GetLocalizedText(), using the binding as the enum.
    /// 
    /// Sample usage:
    /// 
    /// &lt;Label Content="{Binding ElementName=.., Path=.., Converter={StaticResource cnvEnumToLt}}" /&gt;
    /// </summary>
    public class EnumToLocalizedTextConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws InvalidCastException for values that are not enums; a null value is passed on
            // as null.
            return EnumHelper.GetLocalizedText((System.Enum)value);
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="NotImplementedException">Does not support ConvertBack</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: two-way bindings that write back fail here.
            throw new NotImplementedException();
        }
    }
}
