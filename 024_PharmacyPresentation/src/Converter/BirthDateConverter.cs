using System;
using System.Windows;
using System.Windows.Data;
using Infrastructure.Common.Helpers;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// One-way converter that shows an age from a birth date, using the local time zone.
    /// </summary>
    public class BirthDateConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Missing target type, null and UnsetValue during binding setup all show nothing
            // instead of throwing.
            if (targetType == null || value == null || value == DependencyProperty.UnsetValue)
            {
                return string.Empty;
            }


            if (value is DateTime)
            {
                return BirthDateHelper.CalculateFormattedAge((DateTime)value, TimeZoneInfo.Local, true, null, null);
            }
            // Text that does not parse as a date throws FormatException from Convert.ToDateTime;
            // the string is parsed twice.
            if (value is string)
            {
                // A birth date now or in the future shows no age; this check is done only for
                // strings, not for DateTime values.
                if (System.Convert.ToDateTime(value) >= DateTime.Now)
                    return string.Empty;
                return BirthDateHelper.CalculateFormattedAge(System.Convert.ToDateTime(value), TimeZoneInfo.Local, true, null, null);
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Age is derived for display only and cannot be turned back into a date.
            throw new InvalidOperationException("This converter is not supposed to be used backward.");
        }

        #endregion
    }
}
