using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Display-only converter from person gender enum to its localized text.
    /// </summary>
    public class PersonGenderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is PersonGender gender ? EnumHelper<PersonGender>.GetLocalizedText(gender, culture) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
