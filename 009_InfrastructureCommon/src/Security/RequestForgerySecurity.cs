/*
 * Produces filtered string forms of dates, GUIDs, decimals and booleans, and checks URLs before
 * they are used. Each GetSecureValue overload formats its value and keeps only characters from a
 * fixed set. GetSecureUri splits an absolute http or https URL into host, port and path and checks
 * each against character rules and the script patterns in ContainsDangerousCharacters, throwing on
 * the first failure. IsSecureUri turns that into a boolean, and IsValidReturnUrlDomain compares a
 * return URL's host, port and scheme with the current request's.
 */
using System;
using System.Linq;
using Infrastructure.Common.Extension;

namespace Infrastructure.Common.Security
{
    using Exception = System.Exception;
    /// <summary>
    /// This class is used to ensure that the input are not from untrustable source
    /// </summary>
    public static class RequestForgerySecurity
    {
        /// <summary>
        /// Create an valid DateTime string
        /// </summary>
        /// <returns></returns>
        public static string GetSecureValue(DateTime value)
        {
            // Keeps only digits and the characters '-', 'T', ':', '.' and 'Z' from the extension's
            // output, dropping everything else.
            return string.Join("", value.ToJsonUtcString().Where(i => char.IsDigit(i) || new[] {'-', 'T', ':', '.', 'Z'}.Contains(i)).Select(i => i.ToString()).ToArray());
        }

        /// <summary>
        /// Create an valid GUID string
        /// </summary>
        /// <param name="value">Guid</param>
        /// <returns>Guid string</returns>
        public static string GetSecureValue(Guid value)
        {
            // Guid.ToString() yields hex digits and hyphens, so the filter normally returns that
            // text unchanged.
            return string.Join("", value.ToString().Where(i => char.IsDigit(i) || new[] { '-', 'a', 'b', 'c', 'd', 'e', 'f', 'A', 'B', 'C', 'D', 'E', 'F' }.Contains(i)).Select(i => i.ToString()).ToArray());
        }

        /// <summary>
        /// Create an valid Guid array comma separator string
        /// </summary>
        /// <param name="values">Guid array</param>
        /// <returns>Guid array comma separator string</returns>
        public static string GetSecureValue(Guid[] values)
        {
            // A null array is treated as empty and yields an empty string; otherwise the GUIDs are
            // joined with commas and no spaces.
            var inputValues = values ?? new Guid[0];

            return string.Join(",", inputValues.Select(i => GetSecureValue(i)).ToArray());
        }

        /// <summary>
        /// Create an valid decimal string
        /// </summary>
        /// <returns></returns>
        public static string GetSecureValue(decimal? value)
        {
            // Null becomes 0, and the invariant culture always uses '.' as the separator, so
            // -1234.50m gives "-1234.50".
            return string.Join("", value.GetValueOrDefault(0).ToString(System.Globalization.CultureInfo.InvariantCulture).Where(i => char.IsDigit(i) || new[] { '.', ',', '-' }.Contains(i)).Select(i => i.ToString()).ToArray());
        }

        public static string GetSecureValue(bool value)
        {
            // Yields "True" or "False".
            return value.ToString();
        }


        /// <summary>
        /// Creates and checks url parameters to see if they might contains possible
        /// injection.  Url parameters must fit the following convention :
        /// ([http|https]:\/\/)(([-a-zA-Z0-9_]+\.)+[a-zA-Z]{2,})(:(\d)+)?([/|\?](([-a-zA-Z0-9._,%=])+)?)*
        /// where all subdomains respect the following rules (some exceptions exists like "www")
        /// 
        /// </summary>
        /// <param name="value">The url parameter</param>
        /// <exception cref="Exception">Exception in cas of possible injection</exception>
        /// <returns>The parsed Uri</returns>
        public static Uri GetSecureUri(string value)
        {
            // Null or empty input returns null rather than throwing, which IsSecureUri reports as
            // false.
            if (string.IsNullOrEmpty(value)) return null;

            if (!value.StartsWith("http://", StringComparison.OrdinalIgnoreCase) &&
                !value.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Invalid url (http/https) : " + value);
            }
            string path = string.Empty;
            string hostname = value.Replace("http://", string.Empty, StringComparison.InvariantCultureIgnoreCase).
                Replace("https://", string.Empty, StringComparison.InvariantCultureIgnoreCase);

            // The path starts at the first '/' and includes any query and fragment: "/a?b=1" here,
            // with "example.com:8080" left as the host.
            if (hostname.IndexOf('/') != -1)
            {
                path = hostname.Substring(hostname.IndexOf('/'));
                hostname = hostname.Substring(0, hostname.IndexOf('/'));
            }

            string port = string.Empty;
            // Splits at the first ':', giving port "8080" and host "example.com".
            if(hostname.IndexOf(':') != -1)
            {
                port = hostname.Substring(hostname.IndexOf(":") +1);
                hostname = hostname.Substring(0, hostname.IndexOf(":"));
            }

            // The host must be one or more labels of up to 62 characters, each ending in a letter
            // or digit and followed by a dot, then a final part of at least two letters;
            // single-word hosts other than localhost and all-numeric endings such as an IPv4
            // address do not match.
            var regex = new System.Text.RegularExpressions.Regex("^(((?:[a-zA-Z0-9_-]{0,61}[a-zA-Z0-9])?\\.)+[a-zA-Z]{2,})$",System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!regex.IsMatch(hostname) && !hostname.Equals("localhost", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new Exception("Invalid url (Host contains invalid characters) : " + value);
            }
            int parsePort;
            // Port text, when present, only has to be accepted by int.TryParse.
            if (!string.IsNullOrEmpty(port) && !int.TryParse(port, out parsePort))
            {
                throw new Exception("Invalid url (Invalid port) : " + value);
            }

            // Besides letters and digits, only these characters may appear, so spaces, quotes,
            // angle brackets, parentheses, braces and commas are rejected.
            var acceptedChars = new[] { '@', '%', '_', '+', '.', '~', '#', '?', '&', '=', '-', '\\', '/', ':' ,';'};
            if (!string.IsNullOrEmpty(path) && !path.All(i => acceptedChars.Contains(i) || char.IsLetterOrDigit(i)))
            {
                throw new Exception("Invalid url (AbsolutePath contains invalid characters) : " + value);
            }

            // Repeats the character rule over the whole value, including scheme and host; the path
            // check above runs first so that its more specific message wins.
            if (!value.All(i => acceptedChars.Contains(i) || char.IsLetterOrDigit(i)))
            {
                throw new Exception("Invalid url (Url contains invalid characters) : " + value);
            }

            // Unanchored single-character class: IsMatch is true when at least one character of
            // the value belongs to the class.
            var regexQueryParams = new System.Text.RegularExpressions.Regex("(?:[a-zA-Z0-9-\\.:\\/@%_+.~#?&=\\-/:;\\\\])", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!regexQueryParams.IsMatch(value))
            {
                throw new Exception("Invalid url (Url contains invalid characters) : " + value);
            }

            // Additional dangerous character check
            if (ContainsDangerousCharacters(value))
            {
                throw new Exception("Invalid url (Url contains invalid characters) : " + value);
            }

            // The Uri constructor can still throw for a string that passed the checks above, and
            // IsSecureUri catches that too.
            return new Uri(value);
        }

        /// <summary>
        /// Checks if a Uri is safe
        /// </summary>
        /// <param name="value">The Url</param>
        /// <returns>True if the url is safe false oterwise</returns>
        public static bool IsSecureUri(string value)
        {
            try
            {
                // Any exception, including one from the Uri constructor, becomes false, and a null
                // result for empty input is also false.
                return GetSecureUri(value) != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Check for dangerous characters/patterns in a URL
        /// </summary>
        public static bool ContainsDangerousCharacters(string input)
        {
            // Null or empty input counts as containing no dangerous pattern.
            if (string.IsNullOrEmpty(input))
                return false;

            var dangerousPatterns = new[]
            {
                "<script", "</script", "javascript:", "data:",
                "vbscript:", "onload=", "onerror=", "onclick=", "onmouseover=",
                "onfocus=", "alert(", "eval(", "document.cookie", "document.write"
            };

            // Lower-casing first means "JavaScript:" or "ONLOAD=" match the lower-case patterns.
            var lowerInput = input.ToLowerInvariant();
    
            // The patterns are plain substrings found anywhere in the text, so "?x=eval(1)"
            // matches "eval(".
            return dangerousPatterns.Any(pattern => lowerInput.Contains(pattern));
        }

        /// <summary>
        /// Validates that a return URL has the same domain as the current request
        /// </summary>
        /// <param name="currentRequestUri">The current request URI</param>
        /// <param name="returnUrl">The return URL to validate</param>
        /// <returns>True if the domain matches</returns>
        public static bool IsValidReturnUrlDomain(Uri currentRequestUri, string returnUrl)
        {
            try
            {
                // A null or unparsable returnUrl makes the constructor throw, and a null
                // currentRequestUri fails on the comparison below; both are caught and return
                // false.
                var returnUri = new Uri(returnUrl);

                // Check if hostnames and ports match (scheme and host must match)
                return string.Equals(returnUri.Host, currentRequestUri.Host, StringComparison.OrdinalIgnoreCase) &&
                       returnUri.Port == currentRequestUri.Port &&
                       string.Equals(returnUri.Scheme, currentRequestUri.Scheme, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
    }
}
