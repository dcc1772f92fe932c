using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Turns whether a field is required into the text and background brushes that highlight it.
    /// </summary>
    public class BooleanToRequiredHighlightInfoConverter : IValueConverter
    {
        public Brush RequiredTextColor { get; set; }

        public Brush RequiredBackgroundColor { get; set; }

        public Brush NotRequiredTextColor { get; set; }

        public Brush NotRequiredBackgroundColor { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isRequired = value is bool required && required;
            return new RequiredHighlightInfo
            {
                TextColor = isRequired ? RequiredTextColor : NotRequiredTextColor,
                BackgroundColor = isRequired ? RequiredBackgroundColor : NotRequiredBackgroundColor
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// The brushes of a field, required or not.
        /// </summary>
        public class RequiredHighlightInfo
        {
            public Brush TextColor { get; set; }

            public Brush BackgroundColor { get; set; }
        }
    }
}
