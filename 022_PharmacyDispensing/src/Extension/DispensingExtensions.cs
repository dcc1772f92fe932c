/*
 * Helpers that turn values into text for dispenser messages: strings and integers capped at 255
 * characters, decimals in invariant culture, and a prescription's remaining-refill state reduced
 * to one short token.
 */
namespace Pharmacy.Dispensing.Extension
{
    using System;
    using System.Linq;
    using DataContract.Prescription;
    using Infrastructure.Common.Resources;
    using Pharmacy.Common.Helper;
    using System.Globalization;

    internal static class DispensingExtensions
    {
        /// <summary>
        /// Null, empty or short strings come back unchanged, and longer ones keep their first 255
        /// characters, so a 300-character string becomes 255.
        /// </summary>
        public static string ToBoundToken(this string s)
        {
            return string.IsNullOrEmpty(s) || s.Length <= 255 ? s : s.Substring(0, 255);
        }

        public static string ToBoundToken(this long l)
        {
            return l.ToString("G").ToBoundToken();
        }

        public static string ToBoundToken(this int i)
        {
            return i.ToString("G").ToBoundToken();
        }

        public static string ToDecimalString(this decimal d)
        {
            // Invariant culture writes 12.5 as "12.5" whatever the current culture.
            var invariantCult = System.Globalization.CultureInfo.InvariantCulture;
            return d.ToString("G",invariantCult);
        }

        /// <summary>
        /// Tests the helper's text in order: the non-renewable marker gives "0", a parsable date
        /// gives yyyy-MM-dd, an integer before the first space is kept ("3 refills" gives "3"), and
        /// anything else gives an empty string.
        /// </summary>
        public static string RemainingRefill(this PrescriptionServiceDataContract prescriptionService)
        {
            string remainingAmount = "";
            string refillsRemaining = RefillsRemainingHelper.RefillsRemaining(prescriptionService);            

            if (refillsRemaining == Global.NonRenewable)
            {
                remainingAmount = "0";
            }
            else if (DateTime.TryParse(refillsRemaining, out var expirationDate))
            {
                remainingAmount = expirationDate.ToString("yyyy-MM-dd");
            }
            else if (int.TryParse(refillsRemaining.Split(' ').FirstOrDefault(), out var remainingRefill))
            {
                remainingAmount = remainingRefill.ToBoundToken();
            }
            return remainingAmount;
        }

    }
}
