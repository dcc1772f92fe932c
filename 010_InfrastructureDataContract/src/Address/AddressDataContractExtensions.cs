/*
 * Builds display strings from an AddressDataContract and checks whether it holds enough data to be
 * worth keeping. FormattedAddress builds the street part, which FormattedFullAddress and
 * FormattedLabelStyle both reuse before adding city, province abbreviation and postal code in
 * their own layouts. Every method treats a null address as empty output, or false for the check.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using System;

namespace Infrastructure.DataContract.Address
{
    /// <summary>
    /// Extension methods on <see cref="AddressDataContract"/>
    /// </summary>
    public static class AddressDataContractExtensions
    {
        /// <summary>
        /// Returns a formatted address .
        /// </summary>
        /// <param name="address">The address</param>
        /// <returns>String representation of an address</returns>
        public static string FormattedAddress(this AddressDataContract address)
        {
            if (address == null)
            {
                return string.Empty;
            }
            string result = string.Empty;

            // Each part is added only when present; trailing spaces are dealt with by later steps.
            // Example: StreetNumber 12 gives "12 ".
            if (address.StreetNumber.HasValue)
            {
                result += string.Format("{0} ", address.StreetNumber);
            }
            
            if (!string.IsNullOrEmpty(address.NumberSuffix))
            {
                // Trims the trailing space and attaches the suffix with a dash, so number 12 with
                // suffix "B" becomes "12-B ". With no number, this gives "-B ".
                result = string.Format("{0}-{1} ", result.TrimEnd(), address.NumberSuffix);
            }

            if (!string.IsNullOrEmpty(address.StreetName))
            {
                // Continuing the example, StreetName "Victoria" gives "12-B Victoria". With no
                // street name, the trailing space from the number stays in the result.
                result += address.StreetName;
            }
            
            if (address.StreetDirection != AddressStreetDirection.None)
            {
                // Writes the localized text for the direction; None is skipped entirely.
                result += string.Format(" {0}", EnumHelper<AddressStreetDirection>.GetLocalizedText(address.StreetDirection, null));
            }
            
            if (!string.IsNullOrEmpty(address.UnitSuiteApt))
            {
                // Adds a "#" only if the unit value lacks one, so both "4" and "#4" end up as "
                // #4".
                if (address.UnitSuiteApt.StartsWith("#"))
                {
                    result += string.Format(" {0}", address.UnitSuiteApt);
                }
                else
                {
                    result += string.Format(" #{0}", address.UnitSuiteApt);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the second line address
        /// </summary>
        /// <param name="address">The address</param>
        /// <returns>The second line address</returns>
        public static string FormattedAddressLine2(this AddressDataContract address)
        {
            if (address == null)
            {
                return string.Empty;
            }
            string result = string.Empty;
            // A missing city leaves the result starting with ", " when a province or postal code
            // follows.
            if (!string.IsNullOrEmpty(address.City))
            {
                result += string.Format("{0}", address.City);
            }

            if (address.Province != null)
            {
                // The Abbreviation object is formatted through its ToString here, while
                // FormattedLabelStyle reads its Current value instead.
                result += string.Format(", {0}", address.Province.Abbreviation);
            }

            if (!string.IsNullOrEmpty(address.PostalCode))
            {
                result += string.Format(", {0}", address.PostalCode);
            }

            return result;
        }

        /// <summary>
        /// Returns a fulladdres
        /// </summary>
        /// <param name="address">The address</param>
        /// <returns>A full address</returns>
        public static string FormattedFullAddress(this AddressDataContract address)
        {
            if (address == null)
            {
                return string.Empty;
            }
            // Appends the same city, province and postal code parts as FormattedAddressLine2 but
            // prefixes each with ", ". Example: "12-B Victoria, CityName, Abbr, PostalCode". If
            // the street part is empty, the result starts with ", ".
            string result = FormattedAddress(address);

            if (!string.IsNullOrEmpty(address.City))
            {
                result += string.Format(", {0}", address.City);
            }

            if (address.Province != null)
            {
                result += string.Format(", {0}", address.Province.Abbreviation);
            }

            if (!string.IsNullOrEmpty(address.PostalCode))
            {
                result += string.Format(", {0}", address.PostalCode);
            }

            return result;
        }

        /// <summary>
        /// Returns an address in the format for printing
        /// </summary>
        /// <param name="address">address</param>
        /// <returns>The details address, the stressing of \r in attributes, is necessary to concatenate correctly the field</returns>
        public static string FormattedLabelStyle(this AddressDataContract address)
        {
            if (address == null)
            {
                return string.Empty;
            }
            var provAndPostal = string.Empty;

            if (address.Province != null)
            {
                // Province and postal code share the third line; a postal code without a province
                // gives ", PostalCode".
                provAndPostal = address.Province.Abbreviation.Current;
            }

            if (!string.IsNullOrEmpty(address.PostalCode))
            {
                provAndPostal += string.Format(", {0}", address.PostalCode);
            }

            // Three lines separated by "\r": street, city and province with postal code. A null
            // city leaves an empty middle line.
            return $"{FormattedAddress(address)}\r{address.City}\r{provAndPostal}";
        }

        /// <summary>
        /// Validates that the address has at least a minimum of information
        /// </summary>
        /// <param name="addressDataContract">address to validate</param>
        /// <param name="defaultProvince">default province</param>
        /// <returns></returns>
        public static bool HasMinimumInformation(this AddressDataContract addressDataContract, EnumCanadaProvince defaultProvince)
        {
            if (addressDataContract == null)
            {
                return false;
            }

            // Returns false only when every listed field is empty and the province is either
            // missing or equal to defaultProvince. A province different from the default is
            // therefore enough information on its own. NumberSuffix, ProvinceName, Country and
            // Comment are ignored.
            if (!addressDataContract.StreetNumber.HasValue &&
                string.IsNullOrEmpty(addressDataContract.StreetName) &&
                string.IsNullOrEmpty(addressDataContract.City) &&
                string.IsNullOrEmpty(addressDataContract.UnitSuiteApt) &&
                (addressDataContract?.Province == null || addressDataContract.Province.Province == defaultProvince) &&
                string.IsNullOrEmpty(addressDataContract.PostalCode))
            {
                return false;
            }

            return true;
        }
    }
}
