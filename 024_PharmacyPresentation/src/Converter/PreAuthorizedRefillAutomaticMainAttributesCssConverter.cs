using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// One line of an automatic refill's main attributes: the given values, dates as short dates of
    /// the culture, joined by spaces; empty values are skipped.
    /// </summary>
    public class PreAuthorizedRefillAutomaticMainAttributesCssConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Join(" ", values
                .Select(value => value is DateTime date ? date.ToString("d", culture) : value as string)
                .Where(text => !string.IsNullOrWhiteSpace(text)));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
