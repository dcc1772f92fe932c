/*
 * Maps a culture's two-letter ISO language code to EnumLanguage for five languages, falling back
 * to English for the rest.
 */
using System.Globalization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Common
{
    public static class LanguageConverter
    {
        public static EnumLanguage Convert(CultureInfo cultureInfo)
        {
            switch (cultureInfo.TwoLetterISOLanguageName)
            {
                case "en":
                    return EnumLanguage.English;
                case "fr":
                    return EnumLanguage.French;
                case "it":
                    return EnumLanguage.Italian;
                case "es":
                    return EnumLanguage.Spanish;
                case "vi":
                    return EnumLanguage.Vietnamese;
                // Any other code lands here, e.g. German 'de' or the invariant culture gives
                // English; a null culture throws before the switch.
                default:
                    return EnumLanguage.English;
            }
        }
    }
}
