using System.Globalization;
using System.Linq;

namespace Infrastructure.Common.Helpers
{
    using Infrastructure.Common.Extension;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using System;

    /// <summary>
    ///     This is a Helper Class for LANGUAGE.
    /// </summary>
    public static class LanguageHelper
    {
        /// <summary>
        /// The culture constant.
        /// </summary>
        public static class CultureConstant
        {
            /// <summary>
            /// The english culture name.
            /// </summary>
            public const string EnglishCultureName = "en-CA";

            /// <summary>
            /// The french culture name.
            /// </summary>
            public const string FrenchCultureName = "fr-CA";

            /// <summary>
            /// The spanish culture name.
            /// </summary>
            public const string SpanishCultureName = "es-ES";

            /// <summary>
            /// The italian culture name.
            /// </summary>
            public const string ItalianCultureName = "it-IT";

            /// <summary>
            /// The vietnamese culture name.
            /// </summary>
            public const string VietnameseCultureName = "vi-VN";

            /// <summary>
            /// The chinese culture name.
            /// </summary>
            public const string ChineseCultureName = "zh-CHS";

            /// <summary>
            /// The french.
            /// </summary>
            public const int French = 0xc0c; // fr-CA

            /// <summary>
            /// The english.
            /// </summary>
            public const int English = 0x1009; // en-CA

            /// <summary>
            /// The spanish.
            /// </summary>
            public const int Spanish = 0x040a; // es-ES

            /// <summary>
            /// The italian.
            /// </summary>
            public const int Italian = 0x0410; // it-IT

            /// <summary>
            /// The vietnamese.
            /// </summary>
            public const int Vietnamese = 0x042a; // vi-VN

            /// <summary>
            /// The chinese simplified.
            /// </summary>
            public const int ChineseSimplified = 0x0804; // zh-CHS

            /// <summary>
            /// The ci en.
            /// </summary>
            public static readonly CultureInfo CiEn = new CultureInfo(EnglishCultureName);

            /// <summary>
            /// The ci fr.
            /// </summary>
            public static readonly CultureInfo CiFr = new CultureInfo(FrenchCultureName);

            /// <summary>
            /// The ci es.
            /// </summary>
            public static readonly CultureInfo CiEs = new CultureInfo(SpanishCultureName);

            /// <summary>
            /// The ci it.
            /// </summary>
            public static readonly CultureInfo CiIt = new CultureInfo(ItalianCultureName);

            /// <summary>
            /// The ci vn.
            /// </summary>
            public static readonly CultureInfo CiVn = new CultureInfo(VietnameseCultureName);

            /// <summary>
            /// The ci zh.
            /// </summary>
            public static readonly CultureInfo CiZh = new CultureInfo(ChineseCultureName);
        }

        /// <summary>
        ///     Gets the decoded sig and decoded sig non latin.
        /// </summary>
        /// <param name="patientLanguage">The patient language.</param>
        /// <param name="patientSecondaryLanguage">The patient secondary language.</param>
        /// <param name="availableDecodedSigs">The available decoded sigs.</param>
        /// <param name="decodedSigDefaultValue">The decoded sig default value.</param>
        /// <param name="decodedSig">The decoded sig.</param>
        /// <param name="decodedSigNonLatin">The decoded sig non latin.</param>
        public static void GetDecodedSigAndDecodedSigNonLatin(
            EnumLanguage patientLanguage,
            SoftwareLanguage patientSecondaryLanguage,
            DecodedSigDataContract[] availableDecodedSigs,
            string decodedSigDefaultValue,
            out string decodedSig,
            out string decodedSigNonLatin)
        {
            // The flag is computed by the full overload and thrown away here; callers that only
            // need the two strings use this form.
            bool missingCodeInPatientLanguage;
            GetDecodedSigAndDecodedSigNonLatin(
                patientLanguage,
                patientSecondaryLanguage,
                availableDecodedSigs,
                decodedSigDefaultValue,
                out decodedSig,
                out decodedSigNonLatin,
                out missingCodeInPatientLanguage);
        }

        /// <summary>
        ///     Gets the decoded sig and decoded sig non latin.
        /// </summary>
        /// <param name="patientLanguage">The patient language.</param>
        /// <param name="patientSecondaryLanguage">The patient secondary language.</param>
        /// <param name="availableDecodedSigs">The available decoded sigs.</param>
        /// <param name="decodedSigDefaultValue">The decoded sig default value.</param>
        /// <param name="decodedSig">The decoded sig.</param>
        /// <param name="decodedSigNonLatin">The decoded sig non latin.</param>
        /// <param name="missingCodeInPatientLanguage">if set to <c>true</c> [missing code in patient language].</param>
        public static void GetDecodedSigAndDecodedSigNonLatin(
            EnumLanguage patientLanguage,
            SoftwareLanguage patientSecondaryLanguage,
            DecodedSigDataContract[] availableDecodedSigs,
            string decodedSigDefaultValue,
            out string decodedSig,
            out string decodedSigNonLatin,
            out bool missingCodeInPatientLanguage)
        {
            // Both outputs start as the default so that a null list or a language with no entry
            // still yields a usable string.
            missingCodeInPatientLanguage = false;
            decodedSig = decodedSigDefaultValue;
            decodedSigNonLatin = decodedSigDefaultValue;

            // A null list returns the defaults untouched and leaves the missing-code flag false.
            if (availableDecodedSigs == null)
            {
                return;
            }

            // FirstOrDefault takes the first match, so if the list holds duplicates for one
            // language the later ones are ignored.
            DecodedSigDataContract decodedSigPatientLanguage = availableDecodedSigs.FirstOrDefault(i => i.Language == patientLanguage);
            DecodedSigDataContract decodedSigPatientSecondaryLanguage = availableDecodedSigs.FirstOrDefault(i => i.Language == patientSecondaryLanguage.ConvertToEnumLanguage());

            // Since the decodedSigDefaultValue is not null we explicitly assign the value to null for nonLatin 
            // so that we don't show duplicate Directions
            if (decodedSigPatientLanguage != null)
            {
                // The flag comes only from the patient-language entry; with no such entry it stays
                // false even though no translation exists.
                missingCodeInPatientLanguage = decodedSigPatientLanguage.MissingCodesInTheLanguage;
            }

            // For a non-Latin patient language the patient text goes into the non-Latin output and
            // the secondary language fills the main output, so both scripts can be shown.
            if (patientLanguage.IsNonLatin())
            {
                if (decodedSigPatientLanguage != null)
                {
                    decodedSigNonLatin = decodedSigPatientLanguage.DecodedSig;
                }

                // If the secondary language has no entry, the main output keeps the default value.
                if (decodedSigPatientSecondaryLanguage != null)
                {
                    decodedSig = decodedSigPatientSecondaryLanguage.DecodedSig;
                }
            }
            else
            {
                if (decodedSigPatientLanguage != null)
                {
                    decodedSig = decodedSigPatientLanguage.DecodedSig;
                }

                // For Latin languages the non-Latin output is cleared even though it started as
                // the default, so the same directions are not shown twice.
                decodedSigNonLatin = null;
            }
        }

        /// <summary>
        /// Gets the patient language.
        /// </summary>
        /// <param name="patientLanguage">The patient language.</param>
        /// <param name="secondaryLanguage">The secondary language.</param>
        /// <returns>The software language code.</returns>
        public static SoftwareLanguage GetPatientLanguage(string patientLanguage, SoftwareLanguage secondaryLanguage)
        {
            // Anything other than French or English after conversion, including a value the
            // converter cannot map, counts as undetermined.
            SoftwareLanguage patientLanguageDetermined = EnumConverter.ConvertBack<SoftwareLanguage>(patientLanguage);

            // If the patient language is undetermined, try to use the secondary language
            if (patientLanguageDetermined != SoftwareLanguage.French
                && patientLanguageDetermined != SoftwareLanguage.English)
            {
                // The secondary language is accepted here only if it is French or English;
                // otherwise the next check replaces it.
                patientLanguageDetermined = secondaryLanguage;
            }

            // If still undetermined, use the base default software language
            if (patientLanguageDetermined != SoftwareLanguage.French
                && patientLanguageDetermined != SoftwareLanguage.English)
            {
                // English is the final fallback, so the result is always fra or eng.
                patientLanguageDetermined = SoftwareLanguage.English;
            }

            return patientLanguageDetermined;
        }

        #region Convert to from other types

        /// <summary>
        /// Converts from SoftwareLanguage to Culture info.
        /// </summary>
        /// <param name="language">
        /// The language.
        /// </param>
        /// <returns>
        /// The System Culture Info.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// language.
        /// </exception>
        public static CultureInfo ConvertToCultureInfo(SoftwareLanguage language)
        {
            switch (language)
            {
                case SoftwareLanguage.English:
                    return GetEnglishCultureInfo();
                case SoftwareLanguage.French:
                    return GetFrenchCultureInfo();
                default:
                    // Only French and English are supported; any other SoftwareLanguage throws
                    // rather than falling back.
                    throw new ArgumentOutOfRangeException("language");
            }
        }

        /// <summary>
        /// Convert the Software Language to related Culture.
        /// </summary>
        /// <param name="language">
        /// The language.
        /// </param>
        /// <returns>
        /// The System.Globalization.CultureInfo.
        /// </returns>
        public static CultureInfo ConvertToCultureInfo(EnumLanguage language)
        {
            var dataContract = new MultiCultureStringDataContract();
            return dataContract.GetCultureInfo(language);
        }

        /// <summary>
        /// Convert the Software Language to related Culture.
        /// </summary>
        /// <param name="cultureName">
        /// The language.
        /// </param>
        /// <returns>
        /// The System.Globalization.CultureInfo.
        /// </returns>
        public static CultureInfo ConvertToCultureInfo(this string cultureName)
        {
            // Null, blank and non-French names all fall through to English.
            if (IsFrenchCulture(cultureName))
            {
                return GetFrenchCultureInfo();
            }

            // Default to english
            return GetEnglishCultureInfo();
        }

        /// <summary>
        /// Determines whether [is french culture] [the specified culture name].
        /// </summary>
        /// <param name="cultureName">Name of the culture.</param>
        /// <returns>
        ///   <c>true</c> if [is french culture] [the specified culture name]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsFrenchCulture(string cultureName)
        {
            if (!string.IsNullOrWhiteSpace(cultureName))
            {
                // The second test compares the first two characters, so any "fr" culture such as
                // "fr-FR" counts as French; that test is case-sensitive, unlike the first.
                if (cultureName.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                    cultureName.Take(2).SequenceEqual("fr-CA".Take(2)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Convert (from/to) CultureConstant for Cyvivex.
        /// </summary>
        /// <param name="language">
        /// The language.
        /// </param>
        /// <returns>
        /// The <see cref="CultureInfo"/>.
        /// </returns>
        public static CultureInfo ConvertToCyvivexCultureInfo(EnumLanguage language)
        {
            // Every language other than French maps to English, so this never throws.
            switch (language)
            {
                case EnumLanguage.English:
                    return GetEnglishCultureInfo();
                case EnumLanguage.French:
                    return GetFrenchCultureInfo();
                default:
                    return GetEnglishCultureInfo();
            }
        }

        /// <summary>
        /// Converts from Culture info to SoftwareLanguage.
        /// </summary>
        /// <param name="cultureInfo">
        /// The culture info.
        /// </param>
        /// <returns>
        /// The SoftwareLanguage.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// CultureInfo.
        /// </exception>
        public static SoftwareLanguage ConvertToSoftwareLanguage(CultureInfo cultureInfo)
        {
            // Only the LCID of fr-CA maps to French; other French cultures such as fr-FR return
            // English.
            if (cultureInfo == null)
            {
                throw new ArgumentNullException("cultureInfo");
            }

            switch (cultureInfo.LCID)
            {
                case CultureConstant.French:
                    return SoftwareLanguage.French;
                default:
                    return SoftwareLanguage.English;
            }
        }
        #endregion

        #region Instanciate default CultureInfo

        /// <summary>
        /// Gets the french CultureInfo.
        /// </summary>
        /// <returns>
        /// The french culture.
        /// </returns>
        private static CultureInfo GetFrenchCultureInfo()
        {
            // A new instance is built and customized on every call, so changes made by a caller
            // never leak into other callers or into the shared CultureConstant instances.
            var info = (CultureInfo)new CultureInfo(CultureConstant.French).Clone();

            // -DateTimeFormatInfo-
            var dtInfo = info.DateTimeFormat;
            // The date is ISO-style in both languages, for example 2024-03-05, whatever the
            // culture would otherwise use.
            dtInfo.ShortDatePattern = "yyyy-MM-dd";
            dtInfo.DateSeparator = "-";

            dtInfo.ShortTimePattern = "HH:mm";
            // French uses a 24-hour clock, for example 14:30:00.
            dtInfo.LongTimePattern = "HH:mm:ss";

            // -Numbers-
            var nfi = info.NumberFormat;

            // Negative number
            nfi.NumberNegativePattern = 1;
            // This gives French numbers such as 1 234,56, with a space between thousands and a
            // comma for decimals.
            nfi.NumberDecimalSeparator = ",";
            nfi.NumberGroupSeparator = " ";
            nfi.NumberGroupSizes = new[] { 3 };

            // -Money-
            nfi.CurrencyDecimalSeparator = ",";
            nfi.CurrencyGroupSeparator = " ";

            // Negative money
            nfi.CurrencyNegativePattern = 15;

            // Positive money
            nfi.CurrencyPositivePattern = 3;

            return info;
        }

        /// <summary>
        /// Gets the english CultureInfo.
        /// </summary>
        /// <returns>
        /// The english culture.
        /// </returns>
        private static CultureInfo GetEnglishCultureInfo()
        {
            // A new copy is built on every call, just as for French, so callers may change it
            // freely.
            var info = (CultureInfo)new CultureInfo(CultureConstant.English).Clone();

            // -DateTimeFormatInfo-
            var dtInfo = info.DateTimeFormat;
            dtInfo.ShortDatePattern = "yyyy-MM-dd";
            dtInfo.DateSeparator = "-";

            // English uses a 12-hour clock with AM/PM, for example 2:30 PM.
            dtInfo.ShortTimePattern = "h:mm tt";
            dtInfo.LongTimePattern = "h:mm:ss tt";

            // -Numbers-
            var nfi = info.NumberFormat;

            // Negative number
            nfi.NumberNegativePattern = 1;
            // This gives English numbers such as 1,234.56.
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = ",";
            nfi.NumberGroupSizes = new[] { 3 };

            // -Money-
            nfi.CurrencyDecimalSeparator = ".";
            nfi.CurrencyGroupSeparator = ",";

            // Negative money
            nfi.CurrencyNegativePattern = 1;

            // Positive money
            nfi.CurrencyPositivePattern = 0;

            return info;
        }

        #endregion

        /// <summary>
        /// The set language.
        /// </summary>
        /// <param name="patientLanguage">
        /// The patient language.
        /// </param>
        /// <param name="patientSecondaryLanguage">
        /// The patient secondary language.
        /// </param>
        /// <returns>
        /// The EnumLanguage.
        /// </returns>
        public static EnumLanguage GetLanguage(EnumLanguage patientLanguage, SoftwareLanguage patientSecondaryLanguage)
        {
            // This mirrors GetPatientLanguage for EnumLanguage; the result is always fra or eng.
            var language = patientLanguage;

            // If the patient language is undetermined, try to use the secondary language
            if (language != EnumLanguage.French && language != EnumLanguage.English)
            {
                language = patientSecondaryLanguage.ConvertToEnumLanguage();
            }

            // If still undetermined, use the base default software language
            if (language != EnumLanguage.French && language != EnumLanguage.English)
            {
                language = EnumLanguage.English;
            }

            return language;
        }
    }
}
