using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Replaces every occurrence of oldValue, found with the given comparison, by newValue.
        /// </summary>
        public static string Replace(this string value, string oldValue, string newValue, StringComparison comparisonType)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(oldValue))
            {
                return value;
            }

            var builder = new StringBuilder();
            var start = 0;
            int index;
            while ((index = value.IndexOf(oldValue, start, comparisonType)) >= 0)
            {
                builder.Append(value, start, index - start).Append(newValue);
                start = index + oldValue.Length;
            }
            builder.Append(value, start, value.Length - start);
            return builder.ToString();
        }

        /// <summary>
        /// The text without its accents ("Élève" gives "Eleve"); null stays null.
        /// </summary>
        public static string RemoveAccents(this string value)
        {
            if (value == null)
            {
                return null;
            }

            var builder = new StringBuilder();
            foreach (var c in value.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    builder.Append(c);
                }
            }
            return builder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// The text without its control characters, line breaks excepted; null stays null.
        /// </summary>
        public static string RemoveNonPrintableCaracters(this string value)
        {
            return value == null ? null : new string(value.Where(c => !char.IsControl(c) || c == '\r' || c == '\n').ToArray());
        }

        /// <summary>
        /// Whether the text is null or empty.
        /// </summary>
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Whether the text has at least one character.
        /// </summary>
        public static bool IsNotEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// At most the first length characters of the text; null stays null.
        /// </summary>
        public static string Take(this string value, int length)
        {
            return value == null || value.Length <= length ? value : value.Substring(0, length);
        }

        /// <summary>
        /// Only the digits of the text; null stays null.
        /// </summary>
        public static string TakeOnlyDigits(this string value)
        {
            return value == null ? null : new string(value.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// The first number in the text ("2.5 mg" gives 2.5, "1,5" gives 1.5); a text without a number gives null.
        /// </summary>
        public static double? ExtractDoubleValue(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            var match = Regex.Match(value, @"\d+(?:[.,]\d+)?");
            return match.Success ? double.Parse(match.Value.Replace(',', '.'), CultureInfo.InvariantCulture) : (double?)null;
        }

        /// <summary>
        /// The text in the case asked for, by the rules of the current culture; null stays null.
        /// </summary>
        public static string CaseConvert(this string value, CaseConversionMode mode)
        {
            if (value == null)
            {
                return null;
            }

            return mode == CaseConversionMode.Uppercase ? value.ToUpper(CultureInfo.CurrentCulture) : value;
        }

        /// <summary>
        /// The text with each word capitalised and the rest in lower case, by the rules of the current culture; null stays null.
        /// </summary>
        public static string ToTitleCase(this string value)
        {
            if (value == null)
            {
                return null;
            }

            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower(CultureInfo.CurrentCulture));
        }
    }

    /// <summary>
    /// The case a text is converted to.
    /// </summary>
    public enum CaseConversionMode
    {
        Uppercase
    }
}
