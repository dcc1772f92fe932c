using System.Linq;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of any value.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Whether the value equals one of the values given.
        /// </summary>
        public static bool IsAny<T>(this T value, params T[] values)
        {
            return values != null && values.Contains(value);
        }

        /// <summary>
        /// The value as culture-independent text, which Enum.Parse or Boolean.TryParse read back.
        /// </summary>
        public static string ToStringForExport<T>(this T value)
        {
            return System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
