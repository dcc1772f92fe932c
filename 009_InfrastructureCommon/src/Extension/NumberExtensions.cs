using System;
using System.Globalization;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of numbers: their display with a set number of decimals, in the current culture.
    /// </summary>
    public static class NumberExtensions
    {
        /// <summary>
        /// At most two decimals, trailing zeros dropped (2.50 gives "2.5", 3 gives "3").
        /// </summary>
        public static string ToMaximumOfTwoDigits(this decimal value)
        {
            return value.ToString("0.##", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// As for a value; no value gives an empty text.
        /// </summary>
        public static string ToMaximumOfTwoDigits(this decimal? value)
        {
            return value.HasValue ? value.Value.ToMaximumOfTwoDigits() : string.Empty;
        }

        /// <summary>
        /// Exactly two decimals (2.5 gives "2.50"); no value gives an empty text.
        /// </summary>
        public static string ToTwoDigits(this decimal? value)
        {
            return value.HasValue ? value.Value.ToString("F2", CultureInfo.CurrentCulture) : string.Empty;
        }

        /// <summary>
        /// A price: two decimals with the group separators of the culture (1234.5 gives "1,234.50").
        /// </summary>
        public static string ToTwoDigitsPrice(this decimal value)
        {
            return value.ToString("N2", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Two to four decimals (1.5 gives "1.50", 1.23456 gives "1.2346").
        /// </summary>
        public static string ToMinTwoMaxFour(this float value)
        {
            return value.ToString("0.00##", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A Guid that carries the number in its first eight bytes, so that the same number always gives the same Guid.
        /// </summary>
        public static Guid ToGuid(this long value)
        {
            var bytes = new byte[16];
            BitConverter.GetBytes(value).CopyTo(bytes, 0);
            return new Guid(bytes);
        }
    }
}
