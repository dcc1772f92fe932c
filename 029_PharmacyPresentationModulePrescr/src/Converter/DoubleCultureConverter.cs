using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Infrastructure.WPF.Enums;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Shows a double with at most the given number of decimals in the user's culture and reads
    /// typed text back to a double rounded the same way; empty text gives null.
    /// </summary>
    public class DoubleCultureConverter : IValueConverter
    {
        public NumberOfDigits Digits { get; set; }

        private int DecimalCount
        {
            get
            {
                switch (Digits)
                {
                    case NumberOfDigits.One:
                        return 1;
                    case NumberOfDigits.Two:
                    case NumberOfDigits.MaximumOfTwo:
                    case NumberOfDigits.TwoDigitsPrice:
                        return 2;
                    case NumberOfDigits.Three:
                        return 3;
                    case NumberOfDigits.Four:
                    case NumberOfDigits.MinTwoMaxFour:
                    case NumberOfDigits.MaximumOfFour:
                        return 4;
                    case NumberOfDigits.Five:
                        return 5;
                    default:
                        return 0;
                }
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // Trailing zeros are dropped, so 0.50000 shows as 0.5 and 2.00000 as 2.
            var text = System.Convert.ToDouble(value).ToString("F" + DecimalCount, CultureInfo.CurrentUICulture);
            var separator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            return text.Contains(separator) ? text.TrimEnd('0').TrimEnd(separator.ToCharArray()) : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            double result;
            if (!double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentUICulture, out result))
            {
                // Text that is not a number leaves the bound value as it was.
                return DependencyProperty.UnsetValue;
            }

            return Math.Round(result, DecimalCount);
        }
    }
}
