/*
 * Decides whether the notification itself is shown. DashboardVigilanceAdditionalAlertHelper.Parse
 * is applied to the bound value and parameter, and its first output is tested. Null, empty or
 * whitespace text collapses the element, and any other text makes it visible. ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert a <Code>DashboardVigilanceNotification</Code> to visibility.
    /// </summary>
    public class DashboardVigilanceNotificationToVisibilityConverter : IValueConverter
    {
        public object Convert(object values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DashboardVigilanceAdditionalAlertHelper.Parse(values, parameter, out var notification, out _);
            return string.IsNullOrWhiteSpace(notification) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
