/*
 * A WPF value converter whose two directions both throw NotSupportedException, so it never returns
 * a value for a binding, either when converting to the view or back to the source.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class ProfessionalServiceGroupToCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
