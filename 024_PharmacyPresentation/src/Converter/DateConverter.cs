/*
 * Converts between nullable dates and their short-date text for WPF bindings. A null date shows as
 * an empty string, and unparseable text turns back into null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only string targets are handled; any other target type throws.
            if (targetType != typeof(string))
                throw new NotImplementedException(string.Format("Type convertion is not implemented {0}", targetType.Name));

            // A non-null value that is not a DateTime makes this cast throw.
            var date = (DateTime?)value;

            if (!date.HasValue)
                return string.Empty;

            // "d" is the short date pattern of the current thread culture; the culture argument is
            // not used.
            return date.Value.ToString("d");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof (DateTime?))
                throw new NotImplementedException(string.Format("Type convertion is not implemented {0}", targetType.Name));

            var stringValue = value as string;
            DateTime date;
            // Non-string input, or text that TryParse rejects, yields null rather than an error.
            if (stringValue != null && DateTime.TryParse(stringValue, out date)) { return date; }

            return null;
        }
    }
}
