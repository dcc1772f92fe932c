/*
 * Multi-binding converter that returns TrueVisibility when the first string contains the second,
 * and FalseVisibility otherwise. A missing array, fewer than two values, and any null or
 * non-string value all fall back to TrueVisibility, so the element stays shown whenever no
 * comparison is possible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    public class SameAddressToVisibilityConverter : IMultiValueConverter
    {

        public Visibility? TrueVisibility { get; set; }
        public Visibility? FalseVisibility { get; set; }

        #region IValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Unset properties default to Visible and Collapsed, and these defaults are written
            // back to the properties.
            TrueVisibility = TrueVisibility ?? Visibility.Visible;
            FalseVisibility = FalseVisibility ?? Visibility.Collapsed;
            if (values == null)
            {
                return TrueVisibility;
            }

            if (values.Length < 2)
            {
                return TrueVisibility;
            }

            var longString = values[0] as string;

            if (longString == null)
            {
                return TrueVisibility;
            }

            var shortStringObject = values[1];

            if (shortStringObject == null)
            {
                return TrueVisibility;
            }

            var shortString = shortStringObject as string;

            if (shortString == null)
            {
                return TrueVisibility;
            }

            // Contains is an ordinal, case-sensitive substring test: "abcd" against "bc" gives
            // TrueVisibility, while against "BC" it gives FalseVisibility. An empty second string
            // always matches.
            return longString.Contains(shortString) ? TrueVisibility : FalseVisibility;
        }



        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

    }
}
