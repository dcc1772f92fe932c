using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts blood groups to their localized labels and back.
    /// </summary>
    public class BloodGroupTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return EnumHelper<BloodGroupType>.GetLocalizedText((BloodGroupType)value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return EnumHelper<BloodGroupType>.GetEnumByLocalizedText((string)value, culture);
        }
    }
}
