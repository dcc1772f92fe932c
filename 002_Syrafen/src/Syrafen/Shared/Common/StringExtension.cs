using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Syrafen.Shared.Common.Exceptions;

namespace Syrafen.Shared.Common
{
    public static class StringExtension
    {


        private static readonly string RgbKey = "CHANGEME";
        private static readonly byte[] RgbIv = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private static readonly CultureInfo CultureInfoFR = new CultureInfo("fr-ca");
        /// <param name="s">string to encrypt</param>
        /// <returns>encrypted string</returns>
        public static string Encrypt(this string s)
        {
            if ( s == null )
                return null;

            //convert RgbKey and s to byte arrays
            byte[] keyBytes = Encoding.UTF8.GetBytes(RgbKey);
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(s);

            // create new DES cryptography service provider
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            MemoryStream stream = new MemoryStream();

            // create a new crypto stream
            CryptoStream cryptoStream = new CryptoStream(stream, provider.CreateEncryptor(keyBytes, RgbIv), CryptoStreamMode.Write);

            // write to stream
            cryptoStream.Write(inputBytes, 0, inputBytes.Length);
            cryptoStream.FlushFinalBlock();

            // returned encounded string
            return Convert.ToBase64String(stream.ToArray());
        }

        /// <param name="s">string to decrypt</param>
        /// <returns>decrypted string</returns>
        public static string Decrypt(this string s)
        {
            if ( s == null )
                return null;

            //convert RgbKey and s to byte arrays
            byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(RgbKey);
            byte[] inputBytes = Convert.FromBase64String(s);

            // create new DES cryptography service provider
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            MemoryStream stream = new MemoryStream();

            // create a new crypto stream
            CryptoStream cryptoStream = new CryptoStream(stream, provider.CreateDecryptor(keyBytes, RgbIv), CryptoStreamMode.Write);

            // write to stream
            cryptoStream.Write(inputBytes, 0, inputBytes.Length);
            cryptoStream.FlushFinalBlock();

            // returned encounded string
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <param name="s">string to md5 hash</param>
        /// <returns>md5 hash string</returns>
        public static string MD5EncodeToHex(this string s)
        {
            //return null if null
            if ( s == null )
                return null;

            byte[] inputBytes = Encoding.Default.GetBytes(s);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] outputBytes = md5.ComputeHash(inputBytes);
            return outputBytes.Aggregate("", ( current, b ) => current + string.Format("{0:x2}", b));
        }

        /// <summary>
        ///  will trim string and return null if string is empty
        /// </summary>
        /// <param name="s"></param>
        /// <returns>Trimmed string or null</returns>
        public static string TrimAndNull(this string s)
        {
            // check if null
            if ( s == null )
                return null;

            // trim
            string trimmed = s.Trim();

            // return null if string is empty
            if ( trimmed == string.Empty )
                return null;

            return trimmed;
        }

        public static string TrimAndNullToUpper(this string s)
        {
            // check if null
            if ( s == null )
                return null;

            // trim
            string trimmed = s.Trim().ToUpper();

            // return null if string is empty
            if ( trimmed == string.Empty )
                return null;

            return trimmed;
        }

        /// <summary>
        /// works like your typical Substring, only if the length we *want* is longer
        /// than the actual string, it will return the actual string and not
        /// try to index outside of the bounds throwing a nasty exception
        /// Looks at length only, not startFrom
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startFrom"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string SubstringAndNull(this string s, int startFrom, int length)
        {
            if ( TrimAndNull(s) == null )
                return null;
            if ( length != 0 )
            {
                int setLength = s.Length - startFrom < length ? s.Length - startFrom : length;
                return s.Substring(startFrom, setLength);
            }
            else
                return s.Substring(startFrom);
        }

        /// <summary>
        /// Extension for string to return the left string if length is smaller then string
        /// </summary>
        /// <param name="s"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Left(this string s, int length)
        {
            if ( s == null )
                return null;
            if ( length >= s.Length )
                return s;
            if ( length >= 0 )
                return s.Substring(0, length);
            return s;
        }

        /// <summary>
        /// Truncates the text of  siding with the specified length  with a elipsis  //"..."
        /// </summary>
        /// <param name="s"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string TruncateWithElipsis(this string s, int length)
        {
            if ( s == null )
            {
                return null;
            }
            if ( length >= s.Length )
            {
                return s;
            }

                return s.Substring(0, length - 3) + "...";
        }

        /// <summary>
        /// Returns a copy of the input as uppercase for the first letter
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string FirstCharToUpper(this string s)
        {
            if ( string.IsNullOrEmpty(s) )
            {
                return string.Empty;
            }

            return Char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        ///  Returns the rightmost part of the inputted string
        /// </summary>
        /// <param name="s"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Right(this string s, int length)
        {
            return length >= s?.Length ? s : s?.Substring(s.Length - length, length);
        }

        public static string JavascriptQuote(this string s)
        {
            if ( s == null )
                return "''";
            return "'" + s.Replace("\\", @"\\").Replace("'", @"\'").Replace("\r", @"\r").Replace("\n", @"\n") + "'";
        }
        public static string CsvQuote(this string s)
        {
            if ( s == null )
                return "\"\"";
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }


        /// <summary>
        /// Generates a random string with lower / upper-case alphabetic characters only.
        /// </summary>
        /// <param name="length">Length of the random string.</param>
        /// <returns>Generated random string.</returns>
        public static string GenerateRandomStringAlpha(int length)
        {
            return GenerateRandomString(length, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ");
        }

        /// <summary>
        /// Generates a random string with numeric characters only.
        /// </summary>
        /// <param name="length">Length of the random string.</param>
        /// <returns>Generated random string.</returns>
        public static string GenerateRandomStringDigit(int length)
        {
            return GenerateRandomString(length, "0123456789");
        }

        /// <summary>
        /// Generates a random string with a given amount of chars. Possible chars are set in the default 'allowedChars' but can be overridden.
        /// </summary>
        /// <param name="length">Length of the random string</param>
        /// <param name="allowedChars">Chars that are used the construct this random string</param>
        /// <returns>Generated random string.</returns>
        public static string GenerateRandomString(int length, string allowedChars = null)
        {
            allowedChars = allowedChars ?? "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

            byte[] randomBytes = new byte[length];
            using ( var rng = new RNGCryptoServiceProvider() )
            {
                rng.GetBytes(randomBytes);
            }

            char[] chars = new char[length];
            int allowedCharCount = allowedChars.Length;

            for ( int i = 0; i < length; i++ )
            {
                chars[i] = allowedChars[( randomBytes[i] % allowedCharCount )];
            }

            return new string(chars);
        }

        public static string Join(this IEnumerable<string> lst, string separator)
        {
            if ( lst == null )
                return null;
            string res = "";
            foreach ( string s in lst )
            {
                if ( res != "" )
                    res += separator;
                res += s;
            }
            return res;
        }


        public static string RemoveAccentsWithNormalization(this string inputString) 
        {
            if(string.IsNullOrWhiteSpace(inputString))
                return inputString;
            return new string(inputString
                .Normalize(NormalizationForm.FormD)
                .Where(ch => CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark)
                .ToArray())
                .Normalize(NormalizationForm.FormC);
        }

        public static string RemoveBraces(this string inputString)
        {
            if ( string.IsNullOrEmpty(inputString) )
                return null;
            if ( inputString.StartsWith("{") && inputString.EndsWith("}") )
                return inputString.Substring(1, inputString.Length - 2);
            return inputString;
        }

        public static decimal ToDecimal(this string s)
        {
            // accept strings of the form
            //    -100.00
            //    100.00000000
            s = s.Replace("$", "").Trim();

            //when value contains both a comma and a decimal point ("," followed by "." or vice versa)
            //instead of replacing comma with decimal point, we drop the comma as follows.
            //e.g: "$1,500.00" to "1500.00" or "1,500,00" to "1500,00"
            if ( s.Contains(",") && s.Contains(".") )
                s = s.Replace(",", "");

            // change decimal point to be the right one depending on the culture info
            if ( s.Contains(".") )
                s = s.Replace(".", ",");

            // accept strings of the form
            //     (400) -> -400
            if ( s.StartsWith("(") && s.EndsWith(")") )
                s = "-" + s.Substring(1, s.Length - 2);

            try
            {
                return Convert.ToDecimal(s, CultureInfoFR);
            }
            catch ( Exception exception )
            {
                throw new InvalidNumberException(s, s, exception);
            }
        }

        public static string Repeat(this string s, int numberOfTimes)
        {
            string result = "";
            for ( int i = 0; i < numberOfTimes; i++ )
            {
                result += s;
            }
            return result;
        }

        public static T GetEnumValue<T>(this string description)
        {
            var type = typeof(T);
            if ( !type.IsEnum )
            {
                throw new ArgumentException();
            }

            var fields = type.GetFields();
            var field = fields.SelectMany(f => f.GetCustomAttributes(
                typeof(DescriptionAttribute), false), (f, a) => new { Field = f, Att = a }).SingleOrDefault(a => ( (DescriptionAttribute)a.Att ).Description == description);
            return field == null ? default(T) : (T)field.Field.GetRawConstantValue();
        }

        public static bool MatchesRe(this string inStr, string re)
        {
            var regex = new Regex(re);
            return regex.IsMatch(inStr);
        }

        public static bool EqualsIgnoreCase(this string str, string comp)
        {
            return string.Equals(str, comp, StringComparison.InvariantCultureIgnoreCase);
        }

        private static readonly Regex FullnameFirstLast = new Regex("^\\s*([^()/]+)\\s+([^\\s()]+)\\s*(\\([^()]+\\))?$");
        private static readonly Regex FullnameLastFirst = new Regex("^\\s*([^,()]+),\\s*([^\\s()]+)\\s*$");

        /// <summary>
        /// Try to split the Fullname into atomic firstName and lastname, based on some standard means.
        /// Accepted formats include:
        /// "first last", "last, first", or "first last (something inside parenthesis to be ignored)"
        /// </summary>
        /// <param name="fullname">Given the Fullname to be split.</param>
        /// <param name="firstName">The firstname portion of the fullname</param>
        /// <param name="lastName">The lastname portion of the fullname</param>
        /// <returns>true is the Fullname split is successful</returns>
        public static bool TrySplitFullName(this string fullname, out string firstName, out string lastName)
        {
            Match match = FullnameFirstLast.Match(fullname);
            if ( match.Success )
            {
                firstName = match.Groups[1].Value;
                lastName = match.Groups[2].Value;
                return true;
            }
            match = FullnameLastFirst.Match(fullname);
            if ( match.Success )
            {
                firstName = match.Groups[2].Value;
                lastName = match.Groups[1].Value;
                return true;
            }
            firstName = lastName = string.Empty;
            return false;
        }

        /// <summary>
        /// USE CASE:
        ///   SYTNAX: [FIELD]:[SEARCH_TERM-TO-MATCH]
        ///     LastName: John* * will not need to be added as every search already has this '*' appended
        ///   EXAMPLE: stringBeingSeached.ContainsWordsStartingWithSearchTerms(searchTerms)
        ///            stringBeingSeached = "Deer Doe", searchTerms = "Deer Do*"
        /// </summary>
        /// <param name="stringBeingSeached">The string in which to search</param>
        /// <param name="searchTerms">The string being searched</param>
        public static bool ContainsWordsStartingWithSearchTerms(this string stringBeingSeached, string searchTerms)
        {
            if ( string.IsNullOrEmpty(searchTerms) ) return true;
            if ( string.IsNullOrEmpty(stringBeingSeached) ) return false;

            var terms = Regex.Matches(searchTerms, @"\w+")
                .Cast<Match>()
                .Select(m => m.Value)
                .Where(v => !string.IsNullOrEmpty(v))
                .Select(v=> @"\b" + v.RemoveAccentsWithNormalization() )
                .ToArray();

            return terms.Any()
                 && terms.All(t => Regex.IsMatch(stringBeingSeached.RemoveAccentsWithNormalization(), t, RegexOptions.IgnoreCase));
        }

        public static bool EqualsCiAi(this string s1, string s2)
        {
            return string.Compare(s1, s2,
                CultureInfo.CurrentCulture,
                CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace)
                .Equals(0);
        }

        public static bool ContainsCiAi(this string s1, string s2)
        {
            return s1 != null && CultureInfo.CurrentCulture.CompareInfo.IndexOf(s1, s2,
                CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) != -1;
        }

        /// <summary>
        /// Used to strip leading '.' from a file name's extension
        /// </summary>
        public static string SanitizeExtension(this string extension)
        {
            if ( extension.StartsWith(".") )
            {
                return extension.Substring(1);
            }
            return extension;
        }

        public static string ExtractDigits(this string value)
        {
            string result = string.Empty;

            if ( !string.IsNullOrEmpty(value) )
            {
                foreach ( char character in value )
                {
                    if ( char.IsDigit(character) )
                    {
                        result += character;
                    }
                }
            }

            return result;
        }

        public static string NullIfEmpty(this string value)
        {
            return String.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// Returns null if string is an empty string
        /// Will return <see cref="DBNull"/> and not null so it can be used in IDataParameter.Value.
        /// </summary>
        public static object ToSqlDbNullIfEmpty(this string s)
        {
            return ( !string.IsNullOrEmpty(s) ) ? s : DBNull.Value;
        }

        /// <summary>
        /// Converts each line break in a string with an html break &lt;br&gt;
        /// </summary>
        public static string CrLfToBr(this string s) => s?.Replace("\r", "").Replace("\n", "<br>");

        public static string ToAlphaOnly(this string s)
        {
            return new string(Array.FindAll(s.ToCharArray(), char.IsLetter));
        }

    }
}
