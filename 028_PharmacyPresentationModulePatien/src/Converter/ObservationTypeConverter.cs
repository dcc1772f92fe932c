using System;
using System.Globalization;
using System.Windows.Data;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts observation types to their localized labels and back.
    /// </summary>
    public class ObservationTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((ObservationType)value).GetLocalizedText(culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ObservationTypeExtension.GetEnumValue((string)value);
        }
    }
}
