using System.Linq;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Product identifiers (DIN and PIN) as the claims carry them.
    /// </summary>
    public static class ProductIdentifierExtensions
    {
        /// <summary>
        /// A numeric identifier is written on eight digits with leading zeros ("901127" gives
        /// "00901127"); any other identifier is only trimmed, and null stays null.
        /// </summary>
        public static string FormatIdentifier(this string identifier)
        {
            if (identifier == null)
            {
                return null;
            }

            string trimmed = identifier.Trim();
            return trimmed.Length > 0 && trimmed.All(char.IsDigit) ? trimmed.PadLeft(8, '0') : trimmed;
        }
    }
}
