/*
 * Turns North American phone numbers into display text and masked text. Every public path reaches
 * the private GetFormattedPhoneNumber, which matches the input against PhoneNumberRegex and fills
 * one of two templates. It can also append a localized extension label and the extension. Blank or
 * unmatched input gives an empty string. GetMaskedFormattedPhoneNumber formats with parentheses
 * and then stars digits by position, so it relies on that exact template.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Infrastructure.DataContract.Resources.ContactInfo;
using System.Linq;

namespace Infrastructure.DataContract.Formatter
{
	public class PhoneNumberFormatter : Infrastructure.DataContract.Interface.IFormatter
	{
		/// <summary>
		/// Accepts ten digits, optionally led by a 1, with the area code optionally in parentheses
		/// and one '-', '.' or space allowed between parts. "16045551234", "(604) 555-1234" and
		/// "604.555.1234" all match. "1-604-555-1234" does not, because the 1 must touch the area
		/// code.
		/// </summary>
		private const string PhoneNumberRegex = @"^\(?([1]{1})?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$";
        private const string PhoneNumberFormatWithParenthesis = "({0}) {1}-{2}";
        private const string PhoneNumberFormat = "{0} {1}-{2}";

        #region Get Formatted Phone Number
        public static string GetFormattedPhoneNumber(string phoneNumber, bool withParenthesis = true)
        {
            return GetFormattedPhoneNumber(phoneNumber, null, withParenthesis);
        }

        public static string GetFormattedPhoneNumberWithExtension(string phoneNumber, string phoneExtension, bool withParenthesis = true, CultureInfo cultureInfo = null)
        {
            return GetFormattedPhoneNumber(phoneNumber, phoneExtension, withParenthesis, cultureInfo);
        }

        public static string GetFormattedPhoneNumberWithAbbreviatedExtension(string phoneNumber, string phoneExtension, bool withParenthesis = true, CultureInfo cultureInfo = null)
        {
            return GetFormattedPhoneNumber(phoneNumber, phoneExtension, withParenthesis, cultureInfo, true);
        }

        /// <summary>
        /// Calls ToString on the value, so a null value throws. Output uses parentheses and no
        /// extension.
        /// </summary>
        public string Format(object value)
        {
            return GetFormattedPhoneNumber(value.ToString());
        }

        private static string GetFormattedPhoneNumber(string phoneNumber, string phoneExtension, bool withParenthesis, CultureInfo cultureInfo = null, bool useAbbreviation = false)
        {
            if (!string.IsNullOrWhiteSpace(phoneNumber))
            {
                var m = Regex.Match(phoneNumber, PhoneNumberRegex);
                if (m.Success)
                {
	                // Groups.Count counts the whole match plus the pattern's four groups, so here
	                // it is 5 and index becomes 2. That points at the area code, exchange and line
	                // groups; the optional leading 1 in group 1 is never printed.
	                switch (m.Groups.Count)
	                {
		                case 4:
		                case 5:
			                var index = m.Groups.Count - 3;
			                var format = withParenthesis ? PhoneNumberFormatWithParenthesis : PhoneNumberFormat;
			                if (!string.IsNullOrEmpty(phoneExtension))
			                {
				                // With an extension the output is, for example, "(604) 555-1234 "
				                // followed by the label and the extension with nothing between
				                // them, so any spacing must come from the resource text.
				                format += " {3}{4}";
				                string phoneExtensionText;
				                if (useAbbreviation)
				                {
					                // A null culture reads the resource class's own property; a
					                // given culture is passed to the ResourceManager directly.
					                phoneExtensionText = cultureInfo == null
						                ? ContactInfo.PhoneExtensionAbbreviation
						                : ContactInfo.ResourceManager.GetString("PhoneExtensionAbbreviation", cultureInfo);
				                }
				                else
				                {
					                phoneExtensionText = cultureInfo == null
						                ? ContactInfo.PhoneExtension
						                : ContactInfo.ResourceManager.GetString("PhoneExtension", cultureInfo);

				                }

				                return string.Format(format, m.Groups[index], m.Groups[index + 1], m.Groups[index + 2], phoneExtensionText, phoneExtension);
			                }

			                return string.Format(format, m.Groups[index], m.Groups[index + 1], m.Groups[index + 2]);
	                }
                }
            }
            return string.Empty;
        }

        #endregion

        #region Mask Formatted Phone Number
        public static string GetMaskedFormattedPhoneNumber(string phoneNumber)
        {
            if (string.IsNullOrWhiteSpace(phoneNumber))
                return string.Empty;

            // An unmatched number already formats to an empty string, so the loop below runs zero
            // times. The catch turns any other exception into an empty string, never the raw
            // input.
            try
            {
                var formattedPhoneNumber = GetFormattedPhoneNumber(phoneNumber);
                var result = new StringBuilder();
                // Works on the parenthesized form, where index 1 is the first area-code digit and
                // 12 and 13 are the last two digits. For example, "(604) 555-1234" becomes "(6**)
                // ***-**34". Non-digits are kept as they are.
                for (var i = 0; i < formattedPhoneNumber.Length; i++)
                {
                    var ch = formattedPhoneNumber[i];
                    if (!char.IsDigit(ch))
                    {
                        result.Append(ch);
                        continue;
                    }

                    switch (i)
                    {
                        case 1:
                        case 12:
                        case 13:
                            result.Append(ch);
                            continue;
                    }

                    result.Append("*");
                }
                return result.ToString();
            }
            catch
            {
                // If we can not correctly format phone number, we return empty string instead of the input
                return string.Empty;
            }            
        }
        #endregion
    }
}
