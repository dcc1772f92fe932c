using System.Globalization;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Common
{
    //Sert a la gestion des la langue de communication avec une personne
    // ce qui n'est PAS la même langue que la langue de l'interface du logiciel
    //
    public class PersonLocalization
    {
        /// <summary>
        /// Retourne le culture info associer a la CommunicationLanguage du Person
        /// </summary>
        /// <param name="personLanguage"></param>
        /// <returns></returns>
        public static CultureInfo GetCultureInfo(EnumLanguage personLanguage)
        {
            // Maps a person's communication language, not the software interface language, to a
            // culture. Any value without its own case, English included, falls back to the English
            // culture.
            switch (personLanguage)
            {
                case EnumLanguage.French:
                    return LanguageHelper.CultureConstant.CiFr;
                case EnumLanguage.Spanish:
                    return LanguageHelper.CultureConstant.CiEs;
                case EnumLanguage.Italian:
                    return LanguageHelper.CultureConstant.CiIt;
                case EnumLanguage.Vietnamese:
                    return LanguageHelper.CultureConstant.CiVn;
                case EnumLanguage.Chinese:
                    return LanguageHelper.CultureConstant.CiZh;
                default:
                    return LanguageHelper.CultureConstant.CiEn;
            }
        }


        /// <summary>
        /// The reverse of GetCultureInfo, matched on the exact culture name. A culture that only
        /// shares the language, such as "fr-FR" for "fr-CA", falls through to English.
        /// </summary>
        public static EnumLanguage GetPersonLanguage(CultureInfo cultureInfo)
        {
            // Reads cultureInfo.Name directly, so a null culture throws a NullReferenceException
            // rather than an ArgumentNullException.
            switch (cultureInfo.Name)
            {
                case "fr-CA":
                    return EnumLanguage.French;
                case "es-ES":
                    return EnumLanguage.Spanish;
                case "it-IT":
                    return EnumLanguage.Italian;
                case "vi-VN":
                    return EnumLanguage.Vietnamese;
                // Matches only the name "zh-CHS". Any other Chinese culture name maps to English.
                case "zh-CHS":
                    return EnumLanguage.Chinese;
                default:
                    return EnumLanguage.English;
            }
        }


    }

}
