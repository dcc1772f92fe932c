namespace Infrastructure.Common.Utilities
{
    /// <summary>
    /// Fits text into the fixed-width fields of positional messages.
    /// </summary>
    public static class FixedWidthText
    {
        /// <summary>
        /// Left-aligns text in the width, padding with spaces and cutting what is longer.
        /// </summary>
        public static string AlignLeft(string text, int length)
        {
            text = text ?? string.Empty;
            return text.Length > length ? text.Substring(0, length) : text.PadRight(length, ' ');
        }

        /// <summary>
        /// Right-aligns digits in the width, padding with zeros and keeping the rightmost digits of what is longer.
        /// </summary>
        public static string AlignRightZero(string digits, int length)
        {
            digits = digits ?? string.Empty;
            return digits.Length > length ? digits.Substring(digits.Length - length) : digits.PadLeft(length, '0');
        }
    }
}
