using System;
using System.Globalization;
using System.Windows.Data;

namespace Infrastructure.WPF.Converters
{
    /// <summary>
    /// A value converter made from a function of the value, target type, parameter and culture.
    /// </summary>
    public class FuncConverter : IValueConverter
    {
        private readonly Func<object, Type, object, CultureInfo, object> _convert;

        public FuncConverter(Func<object, Type, object, CultureInfo, object> convert)
        {
            _convert = convert;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return _convert(value, targetType, parameter, culture);
        }

        /// <summary>
        /// The function goes one way only, so the source is left unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
