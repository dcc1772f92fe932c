using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert <see cref="ReportType"/> to display form.
    /// </summary>
    public class ReportTypeConverter : IValueConverter
    {
        /// <summary>
        /// A null value becomes an empty string. Any other value must be a ReportType, or the cast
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
                returnValue = EnumHelper<ReportType>.GetLocalizedText((ReportType)value, null);
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
