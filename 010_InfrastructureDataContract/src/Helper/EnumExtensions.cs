using System.Globalization;

namespace Infrastructure.DataContract.Helper
{
    /// <summary>
    /// Extension forms of the EnumHelper methods.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The text of the enum value in the culture (the UI culture when null), from the resource
        /// named by its EnumResourceAttribute; empty when the enum has none.
        /// </summary>
        public static string GetLocalizedText(this System.Enum enumValue, CultureInfo culture = null)
        {
            return EnumHelper.GetLocalizedText(enumValue, culture);
        }
    }
}
