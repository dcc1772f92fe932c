using System;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// The text of an automatic refill, eligible or not.
    /// </summary>
    public class PreAuthorizedRefillAutomaticEligibilityToStringConverter : IValueConverter
    {
        public string EligibleText { get; set; }

        public string NotEligibleText { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isEligible && isEligible ? EligibleText : NotEligibleText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
