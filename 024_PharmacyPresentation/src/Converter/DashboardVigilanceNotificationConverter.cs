/*
 * Gets a vigilance notification's text in two steps. Parse is applied to the bound value and
 * parameter, keeping only its first output. ParseCategory then takes that string with the same
 * parameter, and its second output is returned, which is the counterpart of the category
 * converter. ConvertBack throws NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert a <Code>DashboardVigilanceNotification</Code> to description.
    /// </summary>
    public class DashboardVigilanceNotificationConverter : IValueConverter
    {
        public object Convert(object values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DashboardVigilanceAdditionalAlertHelper.Parse(values, parameter, out var strNotification, out _);
            DashboardVigilanceAdditionalAlertHelper.ParseCategory(strNotification, parameter, out _, out var notification);
            return notification;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
