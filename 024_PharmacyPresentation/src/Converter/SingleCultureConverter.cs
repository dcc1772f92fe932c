/*
 * Formats a float for a text box and parses typed text back, keeping the user's last typed text so
 * that a binding round trip does not reformat it mid-edit. ConvertBack stores the raw text in
 * CurrentStringValue. Convert then parses both the bound number and that text, and replaces the
 * text with a formatted one only when the two differ, when no text is stored, or when
 * SkipCurrentString is set. ConvertAtLostFocus always formats. Parsing reads the UI culture:
 * "fr-CA" uses a comma decimal separator, and every other culture uses a period.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using Infrastructure.Common.Extension;
using Infrastructure.WPF.Converters;
using Infrastructure.WPF.Enums;

namespace Pharmacy.Presentation.Converter
{
    public class SingleCultureConverter : INumericCultureConverter
    {
        /// <summary>
        /// Instance state written by both ConvertBack and Convert, so it holds the last text of
        /// whichever binding used this instance.
        /// </summary>
        private string CurrentStringValue { get; set; }

        public Type ConverterType
        {
            get { return typeof(float); }
        }

        public bool IsNullableSource { get; set; }

        public bool SkipCurrentString { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null && IsNullableSource) return string.Empty;
            // Example with en-CA and NumberOfDigits.Two: the user types "1.5", the bound value 1.5
            // and the cached 1.5 are equal, so "1.5" stays instead of becoming "1.50".
            var boundNumber = ConvertBack(value == null ? null : value.ToString(), parameter);
            var cachedNumber = ConvertBack(CurrentStringValue, parameter);
            // Comparing against float.Epsilon amounts to an exact inequality test on the two
            // rounded numbers.
            if (Math.Abs(boundNumber - cachedNumber) > float.Epsilon || CurrentStringValue == null || SkipCurrentString)
            {
                CurrentStringValue = Convert(value, parameter);
            }

            return CurrentStringValue ?? string.Empty;
        }

        public object ConvertAtLostFocus(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, parameter);
        }

        public string Convert(object value, object parameter)
        {
            if (value == null) return string.Empty;
            // Unboxing cast: only a boxed float works here; a double or a string throws.
            var val = (float)value;
            // ToString here uses the thread's current culture, not the UI culture that ConvertBack
            // parses with.
            if (parameter == null) return val.ToString("F");
            switch ((NumberOfDigits)parameter)
            {
                case NumberOfDigits.One:
                    return val.ToString("F1");
                case NumberOfDigits.Two:
                    return val.ToString("F2");
                case NumberOfDigits.Three:
                    return val.ToString("F3");
                case NumberOfDigits.Four:
                    return val.ToString("F4");
                case NumberOfDigits.MaximumOfTwo:
                    // Example: 1.5 gives "1.50", the regex drops the trailing "0", and the result
                    // is "1.5". 2 gives "2.00", then "2.", and TrimEnd leaves "2".
                    return Regex.Replace((val.ToString("F2")), @"(.*[\.,])(\d*?)(0*$)", "$1$2").TrimEnd(new[] { '.', ',' });
                case NumberOfDigits.MinTwoMaxFour:
                    return val.ToMinTwoMaxFour();
                case NumberOfDigits.MaximumOfFour:
                    // Same trimming as MaximumOfTwo but from four decimals: 1.2300 becomes "1.23".
                    return Regex.Replace((val.ToString("F4")), @"(.*[\.,])(\d*?)(0*$)", "$1$2").TrimEnd(new[] { '.', ',' });
            }

            // Enum values without a case fall back to the default "F" format.
            return val.ToString("F");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var currentValue = value as string;
            // Stored before any validation, so Convert can keep showing exactly what was typed,
            // even when it is empty.
            CurrentStringValue = currentValue;

            if (string.IsNullOrEmpty(currentValue))
                return IsNullableSource ? null : (float?)0;

            return ConvertBack(value, parameter);
        }

        public float ConvertBack(object value, object parameter)
        {
            if (value == null) return 0;
            float val;
            var cultureInfo = Thread.CurrentThread.CurrentUICulture.Name;
            // An empty culture name, as with the invariant culture, is treated as en-CA.
            if (string.IsNullOrEmpty(cultureInfo)) cultureInfo = "en-CA";
            var numberFormat = cultureInfo.Equals("fr-CA")
                ? new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = " " }
                : new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = ".", NumberGroupSeparator = "," };
            // Example: "1 234,5" under fr-CA or "1,234.5" otherwise parses to 1234.5. The TryParse
            // result is ignored, so unparsable text leaves val at 0.
            float.TryParse((string)value, System.Globalization.NumberStyles.Number,
                new System.Globalization.CultureInfo(cultureInfo) { NumberFormat = numberFormat }, out val);

            if (parameter == null) return val;

            // Rounding mirrors the display precision of each option in Convert, so MaximumOfTwo rounds
            // to 2 and MinTwoMaxFour/MaximumOfFour to 4.
            switch ((NumberOfDigits)parameter)
            {
                case NumberOfDigits.One:
                    return (float)Math.Round(val, 1);
                case NumberOfDigits.Two:
                    return (float)Math.Round(val, 2);
                case NumberOfDigits.Three:
                    return (float)Math.Round(val, 3);
                case NumberOfDigits.Four:
                    return (float)Math.Round(val, 4);
                case NumberOfDigits.MaximumOfTwo:
                    return (float)Math.Round(val, 2);
                case NumberOfDigits.MinTwoMaxFour:
                    return (float)Math.Round(val, 4);
                case NumberOfDigits.MaximumOfFour:
                    return (float)Math.Round(val, 4);
            }

            // Enum values without a case are returned unrounded.
            return val;
        }
    }
}
