using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts creatinine measure types to their localized labels and back.
    /// </summary>
    public class CreatinineMeasureTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return EnumHelper<CreatinineMeasureType>.GetLocalizedText((CreatinineMeasureType)value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return EnumHelper<CreatinineMeasureType>.GetEnumByLocalizedText((string)value, culture);
        }
    }
}
