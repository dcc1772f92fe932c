using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts a person gender to its localized text, and the text back to the gender.
    /// </summary>
    public class PersonGenderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return PersonGenderHelper.GetLocalizeText((PersonGender)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return PersonGenderHelper.Get(value as string);
        }
    }
}
