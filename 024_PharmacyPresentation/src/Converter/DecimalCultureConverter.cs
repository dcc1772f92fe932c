using System;
using System.Globalization;
using System.Threading;
using System.Windows.Data;
using Infrastructure.WPF.Enums;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Decimal twin of SingleCultureConverter: shows a number and reads one typed in the UI
    /// culture, rounded to the given number of digits.
    /// </summary>
    public class DecimalCultureConverter : IValueConverter
    {
        /// <summary>
        /// A null source shows an empty box; a number shows with two decimals in the UI culture.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? string.Empty : System.Convert.ToDecimal(value).ToString("F", UiCulture());
        }

        /// <summary>
        /// An emptied box gives null to a nullable source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrWhiteSpace(value as string) && Nullable.GetUnderlyingType(targetType) != null) return null;
            return ConvertBack(value, parameter);
        }

        /// <summary>
        /// Null and unparsable text both give 0. Only "fr-CA" reads a comma decimal and a space
        /// group separator; every other culture reads "." and ",".
        /// </summary>
        public decimal ConvertBack(object value, object parameter)
        {
            if (value == null) return 0;
            decimal val;
            decimal.TryParse(value.ToString(), NumberStyles.Number, UiCulture(), out val);

            if (parameter == null) return val;

            // Rounds to the precision each option displays, as SingleCultureConverter does.
            switch ((NumberOfDigits)parameter)
            {
                case NumberOfDigits.One:
                    return Math.Round(val, 1);
                case NumberOfDigits.Two:
                case NumberOfDigits.MaximumOfTwo:
                case NumberOfDigits.TwoDigitsPrice:
                    return Math.Round(val, 2);
                case NumberOfDigits.Three:
                    return Math.Round(val, 3);
                case NumberOfDigits.Four:
                case NumberOfDigits.MinTwoMaxFour:
                case NumberOfDigits.MaximumOfFour:
                    return Math.Round(val, 4);
                case NumberOfDigits.Five:
                    return Math.Round(val, 5);
            }

            return val;
        }

        /// <summary>
        /// The UI culture with the separators that ConvertBack reads.
        /// </summary>
        private static CultureInfo UiCulture()
        {
            var cultureInfo = Thread.CurrentThread.CurrentUICulture.Name;
            if (string.IsNullOrEmpty(cultureInfo)) cultureInfo = "en-CA";
            var numberFormat = cultureInfo.Equals("fr-CA")
                ? new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = " " }
                : new NumberFormatInfo { NumberDecimalSeparator = ".", NumberGroupSeparator = "," };
            return new CultureInfo(cultureInfo) { NumberFormat = numberFormat };
        }
    }
}
