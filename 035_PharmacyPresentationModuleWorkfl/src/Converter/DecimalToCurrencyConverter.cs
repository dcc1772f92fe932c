using System;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Workflow.Converter
{
    public class DecimalToCurrencyConverter : IValueConverter
    {
        /// <summary>
        /// Converts the decimal value to a string to be displayed in the GUI
        /// </summary>
        /// <param name="value">the decimal value to convert</param>
        /// <param name="targetType">the type to convert to. This parameter is ignored</param>
        /// <param name="parameter">an additional parameter, not used for this converter</param>
        /// <param name="culture">not used; the current UI culture decides the format</param>
        /// <returns>a string with the decimal value converted</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws if the bound value is null or not a boxed decimal.
            var decimalValue = (decimal)value;
            // The sign is dropped here and added back through the format, so -12.5 becomes "12.50"
            // before wrapping.
            var strValue = Math.Abs(decimalValue).ToString("0.00");

            var sign = Math.Sign(decimalValue);
            // Chosen from the current UI culture, not the culture argument; fr-CA shows -12.5 as
            // "(12,50 $)", others as "-$12.50".
            var format = CultureInfo.CurrentUICulture.Name switch
            {
                "fr-CA" => sign >= 0 ? "{0} $" : "({0} $)",
                "en-CA" => sign >= 0 ? "${0}" : "-${0}",
                _ => sign >= 0 ? "${0}" : "-${0}",
            };

            var separator = CultureInfo.CurrentUICulture.Name switch
            {
                "fr-CA" => ",",
                "en-CA" => ".",
                _ => ".",
            };

            var inverseSeparator = CultureInfo.CurrentUICulture.Name switch
            {
                "fr-CA" => ".",
                "en-CA" => ",",
                _ => ",",
            };
            // The swap makes the output the same whichever culture formatted strValue, since
            // "0.00" uses the thread culture's decimal mark.
            return string.Format(format, strValue.Replace(inverseSeparator, separator));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
