using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// The brush of an automatic refill, eligible or not.
    /// </summary>
    public class PreAuthorizedRefillAutomaticEligibilityToBrushesConverter : IValueConverter
    {
        public Brush EligibleBrush { get; set; }

        public Brush NotEligibleBrush { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isEligible && isEligible ? EligibleBrush : NotEligibleBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
