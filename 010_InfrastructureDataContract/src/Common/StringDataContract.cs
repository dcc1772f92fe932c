/*
 * Holds one text in several languages, stored in a dictionary keyed by culture name. English and
 * French are not fields but views that read and write that dictionary through GetLanguage and
 * SetLanguage. Cultures are matched by the two-letter language code at the start of a culture
 * name, so any regional variant maps onto one of the fixed static cultures. Reads such as Current
 * fall back to English, then French, wrapping fallback text in "{ " and " }", and return null when
 * nothing is set. Equality compares the dictionaries entry by entry, ignoring surrounding
 * whitespace and treating null and empty alike.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Resources;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Constant;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Common;

namespace Infrastructure.DataContract.Common
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    [UssIncluded(Name = "StringData")]
    public class StringDataContract : ICloneable
    {
        /// <summary>
        /// Backing store for every language, keyed by CultureInfo.Name; entries may hold null,
        /// because SetLanguage stores whatever it is given.
        /// </summary>
        private SerializableDictionary<string, string> _languages = new SerializableDictionary<string, string>();
        /// <summary>
        /// These fields are static and not readonly, so assigning one changes the key used by every
        /// instance; existing dictionaries keep their old keys.
        /// </summary>
        public static CultureInfo FrenchCultureInfo = CultureConstant.CiFr;
        public static CultureInfo EnglishCultureInfo = CultureConstant.CiEn;

        public static CultureInfo SpanishCultureInfo = CultureConstant.CiEs;
        public static CultureInfo ItalianCultureInfo = CultureConstant.CiIt;
        public static CultureInfo VietnameseCultureInfo = CultureConstant.CiVn;
        public static CultureInfo ChineseCultureInfo = CultureConstant.CiZh;

        public StringDataContract()
        {
        }

        public override bool Equals(object obj)
        {
            // Only an object whose runtime type is exactly StringDataContract can compare equal,
            // so a MultiCultureStringDataContract argument always yields false.
            if (obj == null || obj.GetType() != typeof(StringDataContract))
            {
                return false;
            }

            var actual = (StringDataContract)obj;

            bool hadNullValue = false;

            if (actual.Languages.FirstOrDefault().Value == null)
            {
                hadNullValue = !hadNullValue;
            }

            return LanguagesEquals(actual.Languages, Languages);
        }

        /// <summary>
        /// Returns true in three cases. The first is one side empty and every value on the other
        /// null; an empty string counts as not null. The second is both sides empty. The third is
        /// equal counts where each key exists in both and the values match after Trim, with null
        /// and empty treated alike. Different non-zero counts are never equal: {English:"a",
        /// French:null} against {English:"a"} is false, while {English:" a "} against {English:"a"}
        /// is true.
        /// </summary>
        private bool LanguagesEquals(SerializableDictionary<string, string> dict, SerializableDictionary<string, string> dict2)
        {
            var isEqual = false;

            if ((dict.Count == 0) && (dict2.Count > 0))
            {
                foreach (KeyValuePair<string, string> valuePair in dict2)
                {
                    if (valuePair.Value == null)
                    {
                        isEqual = true;
                    }
                    else
                    {
                        isEqual = false;
                        break;
                    }
                }
            }
            else if ((dict2.Count == 0) && (dict.Count > 0))
            {
                foreach (KeyValuePair<string, string> valuePair in dict)
                {
                    if (valuePair.Value == null)
                    {
                        isEqual = true;
                    }
                    else
                    {
                        isEqual = false;
                        break;
                    }
                }
            }
            else if (dict.Count == dict2.Count)
            {
                isEqual = true;

                foreach (var pair in dict)
                {
                    string value;

                    if (dict2.TryGetValue(pair.Key, out value))
                    {
                        if (string.IsNullOrEmpty(pair.Value) && string.IsNullOrEmpty(value))
                        {
                            continue;
                        }
                        else if (!string.IsNullOrEmpty(pair.Value) && !string.IsNullOrEmpty(value))
                        {
                            if (value.Trim() != pair.Value.Trim())
                            {
                                isEqual = false;
                                break;
                            }
                        }
                        else
                        {
                            isEqual = false;
                            break;
                        }
                    }
                    else
                    {
                        isEqual = false;
                        break;
                    }
                }
            }
            return isEqual;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public StringDataContract(string english, string french)
        {
            English = english;
            French = french;
        }

        /// <summary>
        /// Only English and French are stored; any other SoftwareLanguage value leaves the
        /// dictionary empty.
        /// </summary>
        public StringDataContract(SoftwareLanguage language, string value)
        {
            switch (language)
            {
                case SoftwareLanguage.English:
                    English = value;
                    break;

                case SoftwareLanguage.French:
                    French = value;
                    break;
            }
        }

        public StringDataContract(string allLanguages) : this(allLanguages, allLanguages)
        {

        }
        /// <summary>
        /// ResourceManager.GetString returns null for a missing name, and that null is stored as an
        /// entry rather than skipped.
        /// </summary>
        public StringDataContract(ResourceManager resourceManager, string stringToLookup)
        {
            CreateLanguagesArray();
            SetLanguage(FrenchCultureInfo, resourceManager.GetString(stringToLookup, FrenchCultureInfo));
            SetLanguage(EnglishCultureInfo, resourceManager.GetString(stringToLookup, EnglishCultureInfo));
        }

        /// <summary>
        /// Recreates the dictionary when it is null, which happens if Languages was set to null or
        /// the instance was built without running field initializers, as DataContractSerializer
        /// does; every accessor calls this first.
        /// </summary>
        protected void CreateLanguagesArray()
        {
            if (_languages == null)
            {
                _languages = new SerializableDictionary<string, string>();
            }
        }

        /// <summary>
        /// Adds or overwrites the entry for the culture's full name; a null text still creates the
        /// key, which counts toward LanguagesEquals.
        /// </summary>
        protected void SetLanguage(CultureInfo cultureInfo, string text)
        {
            CreateLanguagesArray();
            if (_languages.ContainsKey(cultureInfo.Name))
            {
                _languages[cultureInfo.Name] = text;
            }
            else
            {
                _languages.Add(cultureInfo.Name, text);
            }
        }

        /// <summary>
        /// Exact lookup by full culture name with no fallback; a missing key and a stored null both
        /// return null.
        /// </summary>
        public string GetLanguage(CultureInfo cultureInfo)
        {
            CreateLanguagesArray();
            if (!_languages.ContainsKey(cultureInfo.Name))
            {
                return null;
            }

            return _languages[cultureInfo.Name];
        }

        /// <summary>
        /// Direct lookup, without the brace-wrapped fallback that Language and GetCurrentString
        /// apply.
        /// </summary>
        public string GetForLanguage(SoftwareLanguage softwareLanguage)
        {
            CultureInfo cultureInfo = GetCultureInfo(softwareLanguage);
            return GetLanguage(cultureInfo);
        }

        /// <summary>
        /// MultiCultureStringDataContract overrides this together with
        /// GetCultureInfo(EnumLanguage); here every value other than French resolves to English.
        /// </summary>
        public virtual string GetForLanguage(EnumLanguage language)
        {
            CultureInfo cultureInfo = GetCultureInfo(language);
            return GetLanguage(cultureInfo);
        }

        /// <summary>
        /// Writes only when the culture maps to English or French; any other culture, including the
        /// invariant one, is ignored. Current uses this base method even on a subclass instance.
        /// </summary>
        public void SetCurrentString(CultureInfo cultureInfo, string value)
        {
            CultureInfo currentCulture = this.GetCurrentCultureRegardlessCountry(cultureInfo, CultureInfo.InvariantCulture);

            if (currentCulture != CultureInfo.InvariantCulture)
            {
                this.SetLanguage(currentCulture, value);
            }
        }

        public void SetCurrentString(SoftwareLanguage softwareLanguage, string value)
        {
            CultureInfo cultureInfo = GetCultureInfo(softwareLanguage);
            SetCurrentString(cultureInfo, value);
        }

        /// <summary>
        /// Trims braces and spaces from both ends of Language's result, so fallback text such as "{
        /// Save }" comes back as Save. Braces at either end of the stored text itself are stripped
        /// too, and null or whitespace is returned untouched.
        /// </summary>
        public string GetCurrentStringWithoutPrefixAndSuffix(SoftwareLanguage softwareLanguage)
        {
            var currentString = Language(softwareLanguage);
            if (string.IsNullOrWhiteSpace(currentString))
            {
                return currentString;
            }

            var trimChars = new[] { '{', '}', ' ' }; // {'test' } will return 'test'
            return currentString.Trim(trimChars);
        }

        /// <summary>
        /// Returns the matching language when it is set; otherwise, including for the invariant
        /// culture, falls back to English and then French wrapped in braces. For example, French
        /// requested with French empty and English "Save" gives "{ Save }". The result is null only
        /// when both are empty. Calls through a StringDataContract reference, including Current and
        /// ToString, always use this two-language version.
        /// </summary>
        public string GetCurrentString(CultureInfo cultureInfo)
        {
            CultureInfo currentCulture = this.GetCurrentCultureRegardlessCountry(cultureInfo, CultureInfo.InvariantCulture);

            if (currentCulture != CultureInfo.InvariantCulture)
            {
                var language = this.GetLanguage(currentCulture);
                if (!string.IsNullOrEmpty(language))
                {
                    return language;
                }
            }

            if (!string.IsNullOrEmpty(this.English))
            {
                return "{ " + this.English + " }";
            }
            if (!string.IsNullOrEmpty(this.French))
            {
                return "{ " + this.French + " }";
            }

            return null;
        }

        /// <summary>
        /// Checks whether the lower-cased culture name starts with each fixed culture's two-letter
        /// code, French first. A name xx-YY maps to whichever fixed culture has code xx, while the
        /// invariant culture's empty name matches none and yields the fallback.
        /// </summary>
        protected CultureInfo GetCurrentCultureRegardlessCountry(CultureInfo currentCultureInfo, CultureInfo fallBackCultureInfo)
        {
            if (currentCultureInfo.Name.ToLower().StartsWith(FrenchCultureInfo.TwoLetterISOLanguageName))
            {
                return FrenchCultureInfo;
            }

            if (currentCultureInfo.Name.ToLower().StartsWith(EnglishCultureInfo.TwoLetterISOLanguageName))
            {
                return EnglishCultureInfo;
            }

            return fallBackCultureInfo;
        }

        /// <summary>
        /// Reads and writes against the calling thread's CurrentUICulture, so the same instance can
        /// return different text on different threads.
        /// </summary>
        public string Current
        {
            get
            {
                return GetCurrentString(CultureInfo.CurrentUICulture);
            }

            set
            {
                SetCurrentString(CultureInfo.CurrentUICulture, value);
            }
        }

        /// <summary>
        /// English and French are serialized both as their own members and inside Languages, all
        /// backed by the same dictionary.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(StringDataContractRes), Name = "French")]
        [UssIncluded(Name = "French")]
        public string French
        {
            get { return GetLanguage(FrenchCultureInfo); }
            set { SetLanguage(FrenchCultureInfo, value); }
        }

        [DataMember]
        [Display(ResourceType = typeof(StringDataContractRes), Name = "English")]
        [UssIncluded(Name = "English")]
        public string English
        {
            get { return GetLanguage(EnglishCultureInfo); }
            set { SetLanguage(EnglishCultureInfo, value); }
        }

        /// <summary>
        /// Exposes the live dictionary, not a copy. The setter replaces it and accepts null, after
        /// which this getter returns null until another accessor recreates it.
        /// </summary>
        [DataMember]
        public SerializableDictionary<string, string> Languages
        {
            get { return _languages; }
            set { _languages = value; }
        }

        /// <summary>
        /// Every value other than French selects English, then goes through GetCurrentString's
        /// fallback.
        /// </summary>
        public string Language(SoftwareLanguage softwareLanguage)
        {
            CultureInfo cultureInfo = softwareLanguage == SoftwareLanguage.French ? FrenchCultureInfo : EnglishCultureInfo;

            return this.GetCurrentString(cultureInfo);
        }

        public CultureInfo GetCultureInfo(SoftwareLanguage softwareLanguage)
        {
            CultureInfo cultureInfo = softwareLanguage == SoftwareLanguage.French ? FrenchCultureInfo : EnglishCultureInfo;
            return cultureInfo;
        }

        public virtual CultureInfo GetCultureInfo(EnumLanguage softwareLanguage)
        {
            CultureInfo cultureInfo = softwareLanguage == EnumLanguage.French ? FrenchCultureInfo : EnglishCultureInfo;
            return cultureInfo;
        }

        /// <summary>
        /// Can be null or brace-wrapped fallback text, since it returns Current.
        /// </summary>
        public override string ToString()
        {
            return Current;
        }

        /// <summary>
        /// Copies only the English and French entries into a fresh dictionary, dropping other keys.
        /// The subclass hides Clone with new, so a call through ICloneable or a StringDataContract
        /// reference runs this method.
        /// </summary>
        public Object Clone()
        {
            var clone = new StringDataContract
            {
                English = this.English,
                French = this.French
            };
            return clone;
        }

        /// <summary>
        /// True when any entry, under any key, holds non-whitespace text; false for a null or empty
        /// dictionary.
        /// </summary>
        public bool HasValue
        {
            get { return _languages != null && _languages.Any(i => !string.IsNullOrWhiteSpace(i.Value)); }
        }
    }
}
