/*
 * Normalizes phone numbers to bare digits, checks for exactly ten digits, and hides all but the
 * last four characters for display. StripPhoneNumber keeps at most the last ten digits, so its
 * output has the shape IsValid accepts when enough digits were present.
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.Common.Helpers
{
    public static class PhoneNumberHelper
    {
        public static string StripPhoneNumber(string value, string defaultPhoneNumber = null)
        {
            if (string.IsNullOrEmpty(value))
            {
                return defaultPhoneNumber;
            }

            string strippedPhoneNumber = Regex.Replace(value, "[^0-9]", string.Empty);

            if (strippedPhoneNumber.Length > 10)
            {
                // Keeps the trailing ten digits: "+1 (514) 555-0123" strips to 15145550123 and
                // becomes 5145550123.
                strippedPhoneNumber = strippedPhoneNumber.Substring(strippedPhoneNumber.Length - 10);
            }

            return strippedPhoneNumber;
        }

        public static bool IsValid(string phoneNumber)
        {
            return new RegexValidator(@"^\d{10}$").Validate(phoneNumber).IsValid;
        }

        public static string Mask(string phoneNumber)
        {
            if (string.IsNullOrWhiteSpace(phoneNumber))
            {
                return null;
            }

            const int visibleLenght = 4;

            if (phoneNumber.Length > visibleLenght)
            {
                // The prefix is six asterisks however many characters are hidden; values of four
                // characters or fewer come back unmasked.
                return "******" + phoneNumber.Substring(phoneNumber.Length - visibleLenght);
            }

            return phoneNumber;
        }
    }
}
