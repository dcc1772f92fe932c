/*
 * Decides whether the additional vigilance alert text is shown. The bound value and converter
 * parameter go through DashboardVigilanceAdditionalAlertHelper.Parse, and only its description
 * output is used: a null, empty or whitespace-only description collapses the element, and any
 * other text makes it visible. ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert a <Code>DashboardVigilanceNotification</Code> to visibility.
    /// </summary>
    public class DashboardVigilanceAdditionalAlertToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DashboardVigilanceAdditionalAlertHelper.Parse(value, parameter, out _, out var description);
            return string.IsNullOrWhiteSpace(description) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
