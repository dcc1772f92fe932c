using System;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    /// <summary>
    /// Gives the first letter of a string, upper-cased, so contacts can be grouped alphabetically.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class StringToFirstLetterConverter : IValueConverter
    {
        /// <summary>
        /// A null or empty string gives an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return text.Substring(0, 1).ToUpper(culture ?? CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A first letter cannot give back the whole string, so the binding source is left as it is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
