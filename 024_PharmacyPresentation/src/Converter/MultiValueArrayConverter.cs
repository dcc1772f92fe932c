using System;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Hands a multi-binding's values on as one array, as a command that takes several values
    /// (the dashboard's respond-all: a group's notifications, then the button) reads them.
    /// </summary>
    public class MultiValueArrayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values?.Clone();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new InvalidOperationException("This converter is not supposed to be used backward.");
        }
    }
}
