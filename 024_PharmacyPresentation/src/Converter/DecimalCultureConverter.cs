using System;
using System.Globalization;
using System.Threading;
using Infrastructure.WPF.Enums;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Decimal twin of SingleCultureConverter's parsing: reads a number typed in the UI culture
    /// and rounds it to the given number of digits.
    /// </summary>
    public class DecimalCultureConverter
    {
        /// <summary>
        /// Null and unparsable text both give 0. Only "fr-CA" reads a comma decimal and a space
        /// group separator; every other culture reads "." and ",".
        /// </summary>
        public decimal ConvertBack(object value, object parameter)
        {
            if (value == null) return 0;
            decimal val;
            var cultureInfo = Thread.CurrentThread.CurrentUICulture.Name;
            if (string.IsNullOrEmpty(cultureInfo)) cultureInfo = "en-CA";
            var numberFormat = cultureInfo.Equals("fr-CA")
                ? new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = " " }
                : new NumberFormatInfo { NumberDecimalSeparator = ".", NumberGroupSeparator = "," };
            decimal.TryParse(value.ToString(), NumberStyles.Number,
                new CultureInfo(cultureInfo) { NumberFormat = numberFormat }, out val);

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
    }
}
