/*
 * Colors alternating rows in WPF bindings. The bound value is parsed as a row index: even indexes
 * get the brush named by the converter parameter, while odd indexes, unparsable values or a
 * missing parameter get DefaultColor.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Infrastructure.Common.Converter
{
    public class RowIndexToBackgroundConverter : IValueConverter
    {
        public SolidColorBrush DefaultColor { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index;
            if (value != null && parameter != null && int.TryParse(value.ToString(), out index))
            {
                //Prevent odd colors. Return the default color.
                if ((index % 2) != 0) return DefaultColor;

                var converter = new BrushConverter();
                // BrushConverter parses the string on every call and throws on an invalid color
                // string.
                return converter.ConvertFromString(parameter.ToString());
            }

            return DefaultColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
