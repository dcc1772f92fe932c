/*
 * Turns free text into upper-case, accent-free search text. RemoveDiacritics upper-cases the text
 * and drops combining marks. ReplaceSpecialCharatersWithUniqueSpace then turns every character
 * other than ASCII letters, digits, '.', '%' and '@' into a space, collapses runs of spaces and
 * trims. NormalizeStringForSearch and GetSearchableTokens apply these two steps in that order.
 * GetStringForSearch builds a pipe-delimited string from every suffix of the resulting token list.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Infrastructure.Common.Helpers
{
    public static class SearchStringHelper
    {
        public const string StringDelimiterCharacter = "|";

        public static string NormalizeStringForSearch(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            input = RemoveDiacritics(input);

            input = ReplaceSpecialCharatersWithUniqueSpace(input);

            return input;
        }

        public static string RemoveDiacritics(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            input = input.ToUpper();

            string normalized = input.Normalize(NormalizationForm.FormD);

            var builder = new StringBuilder();
            foreach (char currentChar in normalized)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(currentChar) != UnicodeCategory.NonSpacingMark)
                {
                    builder.Append(currentChar);
                }
            }

            // Æ and Œ do not decompose under FormD, so they are expanded by hand; because the text
            // was upper-cased first, only the capital forms need replacing.
            builder = builder.Replace("Æ", "AE");
            builder = builder.Replace("Œ", "OE");

            return builder.ToString().Normalize(NormalizationForm.FormC).ToUpper();
        }

        public static string ReplaceSpecialCharatersWithUniqueSpace(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            var removeSpecialsCharsRegex = new Regex(@"[^a-zA-Z0-9\.\%@]");
            input = removeSpecialsCharsRegex.Replace(input, " ");

            var removeExtraSpacesRegex = new Regex(@"[ ]{2,}", RegexOptions.None);
            // Adjacent special characters leave runs of spaces, and collapsing them plus the Trim
            // below keeps Split from producing empty tokens between words.
            input = removeExtraSpacesRegex.Replace(input, " ");

            return input.Trim();
        }

        [SuppressMessage("Microsoft.Naming", "CA1716: Identifiers should not match keywords", Justification = "Keyword is input parameter name")]
        public static string[] GetSearchableTokens(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }

            input = RemoveDiacritics(input);

            input = ReplaceSpecialCharatersWithUniqueSpace(input);

            // If the input held only special characters, the trimmed string is empty and Split
            // returns one empty token rather than an empty array.
            return input.Split(' ');
        }


        [SuppressMessage("Microsoft.Naming", "CA1716: Identifiers should not match keywords", Justification = "Keyword is input parameter name")]
        public static string GetStringForSearch(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }

            var output = new StringBuilder();
            string[] Tokens = GetSearchableTokens(input);

            // Each segment starts at a different token and runs to the last one, with no separator
            // between tokens: "Crème brûlée" gives CREME and BRULEE, so the output is
            // "|CREMEBRULEE|BRULEE".
            for (int firstIndex = 0; firstIndex < Tokens.Length; firstIndex++)
            {
                output.Append(StringDelimiterCharacter + Tokens[firstIndex]);

                for (int secondIndex = firstIndex + 1; secondIndex < Tokens.Length; secondIndex++)
                {
                    output.Append(Tokens[secondIndex]);
                }
            }

            return output.ToString();
        }

        public static string GetStringForSearch(string input, string fallback)
        {
            // The fallback is used only when input is null or empty; if the fallback is also
            // empty, the result is null.
            return GetStringForSearch(string.IsNullOrEmpty(input) ? fallback : input);
        }
    }
}
