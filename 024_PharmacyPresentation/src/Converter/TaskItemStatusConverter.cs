/*
 * Maps a bound TaskItemStatus value to localized display text for one-way WPF bindings.
 * ConvertBack always throws NotSupportedException, so the converter cannot update the source.
 */
using System;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using System.Globalization;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert <see cref="TaskItemStatus"/> to display form.
    /// </summary>
    public class TaskItemStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object returnValue;
            // Null gives an empty string, so the target shows blank text instead of null.
            if (value == null)
            {
                returnValue = string.Empty;
            }
            else
            {
                // The unboxing cast throws InvalidCastException when the bound object cannot be
                // unboxed to TaskItemStatus.
                returnValue = EnumHelper<TaskItemStatus>.GetLocalizedText((TaskItemStatus)value, null);
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
