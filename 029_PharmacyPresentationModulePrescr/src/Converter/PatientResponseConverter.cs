using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert <see cref="PatientResponse"/> to display form.
    /// </summary>
    public class PatientResponseConverter : IValueConverter
    {
        /// <summary>
        /// A null value becomes an empty string. Any other value must be a PatientResponse, or the cast
        /// throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object returnValue;
            if (value == null)
            {
                returnValue = string.Empty;
            }
            else
            {
                returnValue = EnumHelper<PatientResponse>.GetLocalizedText((PatientResponse)value, null);
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
