/*
 * A one-way WPF value converter that turns the bound value's string form into upper case;
 * converting back throws NotSupportedException.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class TextToUpperConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value passes through as null rather than failing on ToString.
            if (value == null)
            {
                return null;
            }

            // Any object is upper-cased through its ToString, so "abc" becomes "ABC".
            return value.ToString().ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
