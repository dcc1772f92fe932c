/*
 * Null-tolerant equality helpers for comparing stored values with edited ones.
 * IsSpecialConsiderationFieldsEquals treats a null array like an empty one and requires equal
 * lengths. It then checks that every new entry has an old entry with the same special
 * consideration id, the same codes (compared through IsStringEquals) and, optionally, the same
 * automatic-selection flag. IsStringEquals and IsDecimalEquals treat null, empty and zero as "no
 * value", so switching between them does not count as a change.
 */
using System.Linq;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Business.Common
{
    public static class CommonCompare
    {
        public static bool IsSpecialConsiderationFieldsEquals(ThirdPartySpecialConsiderationDataContract[] oldSpecialConsiderations, ThirdPartySpecialConsiderationDataContract[] newSpecialConsiderations, bool compareAutomaticSelection = true)
        {
            // Early rejects: one side is null while the other has items, or both are non-null with
            // different lengths. A null array against an empty one passes through.
            if (oldSpecialConsiderations == null && newSpecialConsiderations != null && newSpecialConsiderations.Any()
                || (oldSpecialConsiderations != null && oldSpecialConsiderations.Any()) && newSpecialConsiderations == null
                || (oldSpecialConsiderations != null && newSpecialConsiderations != null) && oldSpecialConsiderations.Length != newSpecialConsiderations.Length)
                return false;

            // A non-null new array with a null old one can only reach this line when new is empty,
            // and All then returns true without running the lambda, so oldSpecialConsiderations is
            // never dereferenced while null. Entries with a null SpecialConsideration on both
            // sides compare as equal ids through ?.
            return ((newSpecialConsiderations == null && (oldSpecialConsiderations == null || !oldSpecialConsiderations.Any())) || (newSpecialConsiderations != null && newSpecialConsiderations.All(newsc => oldSpecialConsiderations.Any(oldsc =>
                        oldsc.SpecialConsideration?.UniqueId == newsc.SpecialConsideration?.UniqueId &&
                        IsStringEquals(oldsc.SpecialConsiderationCode, newsc.SpecialConsiderationCode) &&
                        IsStringEquals(oldsc.ExceptionDrugCode, newsc.ExceptionDrugCode) &&
                        (!compareAutomaticSelection || oldsc.AutomaticSelection == newsc.AutomaticSelection)))));
        }

        /// <summary>
        /// Values are trimmed, then compared ignoring case under the invariant culture. Null and ""
        /// are equal, but " " against null is false because whitespace is not empty.
        /// </summary>
        public static bool IsStringEquals(string a, string b)
        {
            if (string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(a) && !string.IsNullOrEmpty(b))
            {
                return string.Compare(a.Trim(), b.Trim(), System.StringComparison.InvariantCultureIgnoreCase) == 0;
            }

            return false;
        }

        /// <summary>
        /// Null and zero count as the same value: (null, 0) is true, but (null, 0.001m) is false
        /// even at 2 decimals, because rounding applies only when both sides have values.
        /// decimal.Round uses banker's rounding by default, so 1.005 and 1.00 match at 2 decimals.
        /// </summary>
        public static bool IsDecimalEquals(decimal? a, decimal? b, int numberOfDecimals)
        {
            if (a == null && b == null || (a == null && b == 0) || (b == null && a == 0))
            {
                return true;
            }
            else if (a != null && b != null)
            {
                var aRounded = decimal.Round(a.Value, numberOfDecimals);
                var bRounded = decimal.Round(b.Value, numberOfDecimals);

                return decimal.Compare(aRounded, bRounded) == 0;
            }
            else
                return false;
        }
    }
}
