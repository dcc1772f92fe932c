namespace Infrastructure.DataContract.Enum
{
    using System;
    using System.Linq;

    /// <summary>
    /// Extensions of the <see cref="EnumLanguage"/> enumeration.
    /// </summary>
    public static class EnumLanguageExtension
    {
        /// <summary>
        /// Checks if a language supports Latin characters.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <returns>True if the language is a non-Latin language, otherwise false.</returns>
        public static bool IsNonLatin(this EnumLanguage language)
        {
            // Looks up the member by its name, so a value that matches no declared member (a cast
            // int) makes First() throw; flag combinations also have no single member.
            var attributes = language.GetType().GetMember(language.ToString()).First().GetCustomAttributes(typeof(NonLatinLanguageAttribute), false);
            // Inherited is false and the lookup passes false, so only the attribute placed
            // directly on the member counts.
            return attributes.Any();
        }

        /// <summary>
        /// Retrieves the two letter language code associated with the language.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <returns>The language two letter code.</returns>
        public static string ToTwoLetter(this EnumLanguage language)
        {
            // Only French maps to "fr"; every other language, non-Latin ones included, falls back
            // to "en".
            if (language == EnumLanguage.French)
            {
                return "fr";
            }

            return "en";
        }

        /// <summary>
        /// Gets the language enumeration from a two letter language string.
        /// </summary>
        /// <param name="language">Two letter language string.</param>
        /// <returns>The language enumeration.</returns>
        public static EnumLanguage? FromTwoLetter(string language)
        {
            // Null, empty or blank input yields null rather than a default language.
            if (string.IsNullOrWhiteSpace(language))
            {
                return null;
            }

            // Comparison ignores case, so "FR" and "Fr" both give French.
            if (language.Equals("fr", StringComparison.InvariantCultureIgnoreCase))
            {
                return EnumLanguage.French;
            }

            if (language.Equals("en", StringComparison.InvariantCultureIgnoreCase))
            {
                return EnumLanguage.English;
            }

            // Any code other than fr or en gives null, so callers must supply their own fallback.
            return null;
        }
    }
}
