using System.Globalization;

namespace Infrastructure.DataContract.Constant
{
    /// <summary>
    /// Culture names, Windows LCIDs and shared culture instances for the supported languages.
    /// </summary>
    public static class CultureConstant
    {
        /// <summary>
        /// Hard coded canadian english culture name
        /// </summary>
        public const string EnglishCultureName = "en-CA";

        /// <summary>
        /// Hard coded canadian french culture name
        /// </summary>
        public const string FrenchCultureName = "fr-CA";

        /// <summary>
        /// Hard coded spanish culture name
        /// </summary>
        public const string SpanishCultureName = "es-ES";

        /// <summary>
        /// Hard coded italian culture name
        /// </summary>
        public const string ItalianCultureName = "it-IT";

        /// <summary>
        /// Hard coded vietnamese culture name
        /// </summary>
        public const string VietnameseCultureName = "vi-VN";

        /// <summary>
        /// Hard coded chinese-simplified culture name
        /// </summary>
        public const string ChineseCultureName = "zh-CHS";

        /// <summary>
        /// French culture identifier in the OS registry
        /// </summary>
        public const int French = 3084;

        /// <summary>
        /// English culture identifier in the OS registry
        /// </summary>
        public const int English = 4105;

        /// <summary>
        /// Spanish culture identifier in the OS registry
        /// </summary>
        public const int Spanish = 1034;

        /// <summary>
        /// Italian culture identifier in the OS registry
        /// </summary>
        public const int Italian = 1040;

        /// <summary>
        /// Vietnamese culture identifier in the OS registry
        /// </summary>
        public const int Vietnamese = 1066;

        /// <summary>
        /// Chinese-simplified culture identifier in the OS registry
        /// </summary>
        public const int ChineseSimplified = 2052;

        /// <summary>
        /// English culture info with the date separator "/"
        /// </summary>
        public static readonly CultureInfo CiEn = new CultureInfo(EnglishCultureName) { DateTimeFormat = { DateSeparator = "/" } };

        /// <summary>
        /// French culture info
        /// </summary>
        public static readonly CultureInfo CiFr = new CultureInfo(FrenchCultureName);

        /// <summary>
        /// Spanish culture info
        /// </summary>
        public static readonly CultureInfo CiEs = new CultureInfo(SpanishCultureName);

        /// <summary>
        /// Italian culture info
        /// </summary>
        public static readonly CultureInfo CiIt = new CultureInfo(ItalianCultureName);

        /// <summary>
        /// Vietnamese culture info
        /// </summary>
        public static readonly CultureInfo CiVn = new CultureInfo(VietnameseCultureName);

        /// <summary>
        /// Chinese-simplified culture info
        /// </summary>
        public static readonly CultureInfo CiZh = new CultureInfo(ChineseCultureName);
    }
}
