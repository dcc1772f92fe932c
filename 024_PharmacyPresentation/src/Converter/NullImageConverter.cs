using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Turns an image address into the image; a null or empty address gives no image instead of a
    /// binding error.
    /// </summary>
    public class NullImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var uri = value as string;
            if (string.IsNullOrEmpty(uri))
                return DependencyProperty.UnsetValue;

            return new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
