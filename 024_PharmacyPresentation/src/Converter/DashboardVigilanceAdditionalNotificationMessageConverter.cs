/*
 * Returns the description output of DashboardVigilanceAdditionalAlertHelper.Parse for the bound
 * value and converter parameter, and discards the other output. This is the same description that
 * the additional-alert visibility converter tests for blankness. ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert a <Code>DashboardVigilanceNotification</Code> to additional message.
    /// </summary>
    public class DashboardVigilanceAdditionalNotificationMessageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DashboardVigilanceAdditionalAlertHelper.Parse(value, parameter, out _, out var description);
            return description;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
