/*
 * Stores one piece of text in English and French, keyed by culture name, and returns the variant
 * that matches a given culture or the current UI culture. Any culture whose name starts with the
 * French or English two-letter code is first mapped to the fixed fr-CA or en-CA culture, so
 * regional variants share one slot. When the matching text is missing, the English text, or else
 * the French text, is returned wrapped in braces.
 */
using System.Globalization;
using System.Collections.Generic;

namespace Ixbenia.Resources
{
    public class ResourceStringDataContract
    {
        public ResourceStringDataContract()
        {
        }

        public ResourceStringDataContract(string english, string french)
        {
            this.English = english;
            this.French = french;
        }

        public const string EnglishCultureName = "en-CA";
        public const string FrenchCultureName = "fr-CA";

        /// <summary>
        /// English culture with the date separator forced to "/".
        /// </summary>
        public static readonly CultureInfo CiEn = new CultureInfo("en-CA")
        {
            DateTimeFormat = { DateSeparator = "/" }
        };

        public static readonly CultureInfo CiFr = new CultureInfo("fr-CA");

        /// <summary>
        /// These are mutable statics, and their Name is the dictionary key, so reassigning them
        /// changes which entries every instance reads and writes.
        /// </summary>
        public static CultureInfo FrenchCultureInfo = ResourceStringDataContract.CiFr;
        public static CultureInfo EnglishCultureInfo = ResourceStringDataContract.CiEn;

        private Dictionary<string, string> _languages = new Dictionary<string, string>();

        /// <summary>
        /// Recreates the dictionary only if it is null; the field initializer normally provides it.
        /// </summary>
        protected void CreateLanguagesArray()
        {
            if (this._languages == null)
            {
                this._languages = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Inserts or overwrites by culture Name, for example "fr-CA", and stores null or empty
        /// text as given.
        /// </summary>
        protected void SetLanguage(CultureInfo cultureInfo, string text)
        {
            this.CreateLanguagesArray();
            if (this._languages.ContainsKey(cultureInfo.Name))
            {
                this._languages[cultureInfo.Name] = text;
            }
            else
            {
                this._languages.Add(cultureInfo.Name,text);
            }
        }

        public string GetLanguage(CultureInfo cultureInfo)
        {
            this.CreateLanguagesArray();
            // Returns null when no entry exists for that culture name.
            return this._languages.ContainsKey(cultureInfo.Name) ? this._languages[cultureInfo.Name] : null;
        }

        public void SetCurrentString(CultureInfo cultureInfo, string value)
        {
            CultureInfo currentCultureRegardlessCountry = this.GetCurrentCultureRegardlessCountry(cultureInfo, CultureInfo.InvariantCulture);
            // A culture that maps to neither language, such as "de-DE", returns InvariantCulture
            // itself, so the reference check ignores the write.
            if (currentCultureRegardlessCountry != CultureInfo.InvariantCulture)
            {
                this.SetLanguage(currentCultureRegardlessCountry, value);
            }
        }

        public string GetCurrentString(CultureInfo cultureInfo)
        {

            CultureInfo currentCultureRegardlessCountry = this.GetCurrentCultureRegardlessCountry(cultureInfo, CultureInfo.InvariantCulture);

            if (currentCultureRegardlessCountry != CultureInfo.InvariantCulture)
            {
                string language = this.GetLanguage(currentCultureRegardlessCountry);
                if (!string.IsNullOrEmpty(language))
                {
                    return language;
                }
            }

            // Fallback example: for culture "fr-FR" with French empty and English "Save", the
            // result is "{ Save }".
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

        protected CultureInfo GetCurrentCultureRegardlessCountry(
            CultureInfo currentCultureInfo, 
            CultureInfo fallBackCultureInfo)
        {
            // This is a lowercase prefix match, so "fr-FR" and "fr" both map to fr-CA.
            // InvariantCulture has an empty name and matches neither prefix.
            if (currentCultureInfo.Name.ToLower().StartsWith(ResourceStringDataContract.FrenchCultureInfo.TwoLetterISOLanguageName))
            {
                return ResourceStringDataContract.FrenchCultureInfo;
            }

            if (currentCultureInfo.Name.ToLower().StartsWith(ResourceStringDataContract.EnglishCultureInfo.TwoLetterISOLanguageName))
            {
                return ResourceStringDataContract.EnglishCultureInfo;
            }

            return fallBackCultureInfo;
        }

        /// <summary>
        /// Reads and writes through the thread's current UI culture.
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


        public string French
        {
            get
            {
                return this.GetLanguage(ResourceStringDataContract.FrenchCultureInfo);
            }

            set 
            {
                this.SetLanguage(ResourceStringDataContract.FrenchCultureInfo, value);
            }

        }

        public string English
        {
            get
            {
                return this.GetLanguage(ResourceStringDataContract.EnglishCultureInfo);
            }
            set
            {
                this.SetLanguage(ResourceStringDataContract.EnglishCultureInfo, value);
            }
        }

        /// <summary>
        /// May return null, or braced fallback text, as GetCurrentString does.
        /// </summary>
        public override string ToString()
        {
            return Current;
        }
    }
}
