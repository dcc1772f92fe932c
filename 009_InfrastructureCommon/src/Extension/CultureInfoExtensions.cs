using System.Globalization;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of cultures.
    /// </summary>
    public static class CultureInfoExtensions
    {
        /// <summary>
        /// Whether the culture is a French one (fr, fr-CA, fr-FR...); no culture is not French.
        /// </summary>
        public static bool IsCultureFrench(this CultureInfo culture)
        {
            return culture != null && culture.TwoLetterISOLanguageName == "fr";
        }
    }
}
