using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Infrastructure.WPF.Converters
{
    /// <summary>
    /// True when at least one bound value is true, for example IsEnabled of a drop-down over the
    /// IsEnabled of its menu items; values that are not booleans count as false.
    /// </summary>
    public class OrConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values != null && values.Any(value => value is bool b && b);
        }

        /// <summary>
        /// One result cannot be split back into its sources, so they are left unchanged.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return targetTypes.Select(t => Binding.DoNothing).ToArray();
        }
    }
}
