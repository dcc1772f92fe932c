/*
 * Extends StringDataContract with Spanish, Italian, Vietnamese and Chinese, storing all six
 * languages in the inherited dictionary keyed by culture name. Only the inherited English and
 * French properties carry DataMember, so the four extra languages are serialized solely inside
 * Languages. GetForLanguage and GetCultureInfo override the base virtual methods, but
 * GetCurrentString and Clone hide the base methods with new, so which version runs depends on the
 * static type of the reference. Inherited members such as Current, SetCurrentString and
 * Language(SoftwareLanguage) keep the two-language behaviour.
 */
using System;
using System.Globalization;
using System.Resources;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Common;

namespace Infrastructure.DataContract.Common
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class MultiCultureStringDataContract : StringDataContract
    {
        /// <summary>
        /// Leaves the inherited dictionary empty; entries appear as language properties are set.
        /// </summary>
        public MultiCultureStringDataContract()
        {
        }

        /// <summary>
        /// Writes the same text under all six cultures.
        /// </summary>
        public MultiCultureStringDataContract(string allLanguages) : this(allLanguages, allLanguages, allLanguages, allLanguages, allLanguages, allLanguages)
        {

        }

        /// <summary>
        /// Sets only English and French; the other four languages read as null.
        /// </summary>
        public MultiCultureStringDataContract(string english, string french)
        {
            English = english;
            French = french;
        }

        public MultiCultureStringDataContract(string english, string french, string spanish, string italian, string vietnamese, string chinese)
        {
            English = english;
            French = french;
            Spanish = spanish;
            Italian = italian;
            Vietnamese = vietnamese;
            Chinese = chinese;
        }

        /// <summary>
        /// Looks up the same resource name once per culture; a missing resource stores a null entry
        /// for that culture.
        /// </summary>
        public MultiCultureStringDataContract(ResourceManager resourceManager, string stringToLookup)
        {
            CreateLanguagesArray();
            SetLanguage(FrenchCultureInfo, resourceManager.GetString(stringToLookup, FrenchCultureInfo));
            SetLanguage(EnglishCultureInfo, resourceManager.GetString(stringToLookup, EnglishCultureInfo));
            SetLanguage(SpanishCultureInfo, resourceManager.GetString(stringToLookup, SpanishCultureInfo));
            SetLanguage(ItalianCultureInfo, resourceManager.GetString(stringToLookup, ItalianCultureInfo));
            SetLanguage(VietnameseCultureInfo, resourceManager.GetString(stringToLookup, VietnameseCultureInfo));
            SetLanguage(ChineseCultureInfo, resourceManager.GetString(stringToLookup, ChineseCultureInfo));
        }

        /// <summary>
        /// Direct six-language lookup with no fallback; values outside the six map to English
        /// through GetCultureInfo.
        /// </summary>
        public override string GetForLanguage(EnumLanguage enumLanguage)
        {
            CultureInfo cultureInfo = GetCultureInfo(enumLanguage);
            return GetLanguage(cultureInfo);
        }

        /// <summary>
        /// Hides the base method rather than overriding it, so only calls through a
        /// MultiCultureStringDataContract reference reach it. A non-empty value in the matched
        /// language wins; otherwise the first non-empty of English, French, Spanish, Italian,
        /// Vietnamese and Chinese is returned wrapped in braces. For example, Chinese requested
        /// with only Italian set to x gives "{ x }". The result is null when all six are empty.
        /// </summary>
        public new string GetCurrentString(CultureInfo cultureInfo)
        {
            CultureInfo currentCulture = this.GetCurrentCultureRegardlessCountry(cultureInfo, CultureInfo.InvariantCulture);

            if (currentCulture != CultureInfo.InvariantCulture)
            {
                var language = GetLanguage(currentCulture);
                if (!string.IsNullOrEmpty(language))
                {
                    return language;
                }
            }

            if (!string.IsNullOrEmpty(English))
            {
                return "{ " + English + " }";
            }
            if (!string.IsNullOrEmpty(French))
            {
                return "{ " + French + " }";
            }
            if (!string.IsNullOrEmpty(Spanish))
            {
                return "{ " + Spanish + " }";
            }
            if (!string.IsNullOrEmpty(Italian))
            {
                return "{ " + Italian + " }";
            }
            if (!string.IsNullOrEmpty(Vietnamese))
            {
                return "{ " + Vietnamese + " }";
            }
            if (!string.IsNullOrEmpty(Chinese))
            {
                return "{ " + Chinese + " }";
            }

            return null;
        }

        /// <summary>
        /// Same prefix test as the base, extended to six cultures and checked in the order shown; a
        /// name matching none, such as the invariant culture's empty name, returns the fallback.
        /// Because it is private, inherited SetCurrentString does not use it.
        /// </summary>
        private CultureInfo GetCurrentCultureRegardlessCountry(CultureInfo currentCultureInfo, CultureInfo fallBackCultureInfo)
        {
            if (currentCultureInfo.Name.ToLower().StartsWith(FrenchCultureInfo.TwoLetterISOLanguageName))
            {
                return FrenchCultureInfo;
            }

            if (currentCultureInfo.Name.ToLower().StartsWith(EnglishCultureInfo.TwoLetterISOLanguageName))
            {
                return EnglishCultureInfo;
            }

            if (currentCultureInfo.Name.ToLower().StartsWith(SpanishCultureInfo.TwoLetterISOLanguageName))
            {
                return SpanishCultureInfo;
            }

            if (currentCultureInfo.Name.ToLower().StartsWith(ItalianCultureInfo.TwoLetterISOLanguageName))
            {
                return ItalianCultureInfo;
            }

            if (currentCultureInfo.Name.ToLower().StartsWith(VietnameseCultureInfo.TwoLetterISOLanguageName))
            {
                return VietnameseCultureInfo;
            }

            if (currentCultureInfo.Name.ToLower().StartsWith(ChineseCultureInfo.TwoLetterISOLanguageName))
            {
                return ChineseCultureInfo;
            }

            return fallBackCultureInfo;
        }

        /// <summary>
        /// These four properties have no DataMember; their values are serialized only as entries of
        /// Languages.
        /// </summary>
        [Display(ResourceType = typeof(StringDataContractRes), Name = "Spanish")]
        public string Spanish
        {
            get { return GetLanguage(SpanishCultureInfo); }
            set { SetLanguage(SpanishCultureInfo, value); }
        }

        [Display(ResourceType = typeof(StringDataContractRes), Name = "Italian")]
        public string Italian
        {
            get { return GetLanguage(ItalianCultureInfo); }
            set { SetLanguage(ItalianCultureInfo, value); }
        }

        [Display(ResourceType = typeof(StringDataContractRes), Name = "Vietnamese")]
        public string Vietnamese
        {
            get { return GetLanguage(VietnameseCultureInfo); }
            set { SetLanguage(VietnameseCultureInfo, value); }
        }

        [Display(ResourceType = typeof(StringDataContractRes), Name = "Chinese")]
        public string Chinese
        {
            get { return GetLanguage(ChineseCultureInfo); }
            set { SetLanguage(ChineseCultureInfo, value); }
        }

        /// <summary>
        /// Unlike GetForLanguage, this applies the brace-wrapped fallback of this class's
        /// GetCurrentString; unmapped values use English.
        /// </summary>
        public string Language(EnumLanguage enumLanguage)
        {
            CultureInfo cultureInfo;

            switch (enumLanguage)
            {
                case EnumLanguage.English:
                    cultureInfo = EnglishCultureInfo;
                    break;

                case EnumLanguage.French:
                    cultureInfo = FrenchCultureInfo;
                    break;

                case EnumLanguage.Spanish:
                    cultureInfo = SpanishCultureInfo;
                    break;

                case EnumLanguage.Italian:
                    cultureInfo = ItalianCultureInfo;
                    break;

                case EnumLanguage.Vietnamese:
                    cultureInfo = VietnameseCultureInfo;
                    break;

                case EnumLanguage.Chinese:
                    cultureInfo = ChineseCultureInfo;
                    break;

                default:
                    cultureInfo = EnglishCultureInfo;
                    break;
            }

            return GetCurrentString(cultureInfo);
        }

        /// <summary>
        /// Maps each of the six enum values to its culture; any other value falls back to English.
        /// </summary>
        public override CultureInfo GetCultureInfo(EnumLanguage enumLanguage)
        {
            switch (enumLanguage)
            {
                case EnumLanguage.English:
                    return EnglishCultureInfo;

                case EnumLanguage.French:
                    return FrenchCultureInfo;

                case EnumLanguage.Spanish:
                    return SpanishCultureInfo;

                case EnumLanguage.Italian:
                    return ItalianCultureInfo;

                case EnumLanguage.Vietnamese:
                    return VietnameseCultureInfo;

                case EnumLanguage.Chinese:
                    return ChineseCultureInfo;

                default:
                    return EnglishCultureInfo;
            }
        }

        /// <summary>
        /// Copies all six languages into a fresh instance and drops any other keys. Because it
        /// hides the base Clone, ICloneable.Clone on this type still returns a two-language
        /// StringDataContract.
        /// </summary>
        public new object Clone()
        {
            var clone = new MultiCultureStringDataContract
            {
                English = this.English,
                French = this.French,
                Spanish = this.Spanish,
                Italian = this.Italian,
                Vietnamese = this.Vietnamese,
                Chinese = this.Chinese
            };
            return clone;
        }
    }
}
