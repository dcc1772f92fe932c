/*
 * Gets a vigilance notification's category in two steps. Parse is applied to the bound value and
 * parameter, and only its first output is kept. ParseCategory then takes that string with the same
 * parameter, and its first output is returned. ConvertBack throws NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert a <Code>DashboardVigilanceNotification</Code> to its category.
    /// </summary>
    public class DashboardVigilanceCategoryNotificationConverter : IValueConverter
    {
        public object Convert(object values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DashboardVigilanceAdditionalAlertHelper.Parse(values, parameter, out var strNotification, out _);
            DashboardVigilanceAdditionalAlertHelper.ParseCategory(strNotification, parameter, out var category, out _);
            return category;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
