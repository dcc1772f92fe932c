using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Infrastructure.WPF.Converters
{
    /// <summary>
    /// Adds the bound numbers, for example two offsets into one; values that are not numbers
    /// count as 0.
    /// </summary>
    public class AddConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Sum(value => value is IConvertible convertible && !(value is string) ? convertible.ToDouble(culture) : 0d);
        }

        /// <summary>
        /// A sum cannot be split back into its parts, so the sources are left unchanged.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return targetTypes.Select(t => Binding.DoNothing).ToArray();
        }
    }
}
