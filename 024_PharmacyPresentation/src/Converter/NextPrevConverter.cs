/*
 * Joins two bound numbers into one text such as "3 \ 10" for a multi-binding. It falls back to a
 * dash when either number is missing or not positive.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    public class NextPrevConverter : IMultiValueConverter
    {
        internal const string DefaultValue = "-";
        internal const string DefaultSeparator = "\\";

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Order matters here. The unset checks come before Convert.ToInt32, which would throw
            // on DependencyProperty.UnsetValue. A null value converts to 0 and so yields the dash.
            if (targetType == null ||
                targetType != typeof(string) ||
                values == null ||
                values.Length != 2 ||
                values[0] == DependencyProperty.UnsetValue ||
                values[1] == DependencyProperty.UnsetValue ||
                System.Convert.ToInt32(values[0]) <= 0 ||
                System.Convert.ToInt32(values[1]) <= 0)
                return DefaultValue;

            // Values 3 and 10 with no parameter give "3 \ 10"; with parameter "/" they give "3 /
            // 10". The original values are formatted, not the parsed integers.
            return string.Format("{0} {1} {2}", values[0], parameter ?? DefaultSeparator, values[1]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Backward use is rejected outright.
            throw new InvalidOperationException("This converter is not supposed to be used backward.");
        }
    }
}
