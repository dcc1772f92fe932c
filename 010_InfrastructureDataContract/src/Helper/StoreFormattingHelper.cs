/*
 * Joins up to three address parts into one comma-separated line, skipping any part that is null,
 * empty or whitespace so no stray commas appear. Both methods follow the same pattern: each kept
 * part gets a ", " prefix only when something was already written.
 */
namespace Infrastructure.DataContract.Helper
{
    public static class StoreFormattingHelper
    {        
        /// <summary>
        /// Example: city "A", province blank and postal code "B" give "A, B". If all three are
        /// blank the result is an empty string, never null.
        /// </summary>
        public static string FormatCityProvincePostalCode(string city, string province, string postalCode)
        {
            var result = string.Empty;
            if (!string.IsNullOrWhiteSpace(city))
            {
                result = city;
            }

            if (!string.IsNullOrWhiteSpace(province))
            {
                if (!string.IsNullOrWhiteSpace(result))
                {
                    result += ", ";
                }

                result += province;
            }

            if (!string.IsNullOrWhiteSpace(postalCode))
            {
                if (!string.IsNullOrWhiteSpace(result))
                {
                    result += ", ";
                }

                result += postalCode;
            }

            return result;
        }

        /// <summary>
        /// Same rule with the address first. Kept parts are not trimmed, so spaces at the start or
        /// end of a part stay in the result.
        /// </summary>
        public static string FormatAddressCityProvince(string address, string city, string province)
        {
            var result = string.Empty;
            if (!string.IsNullOrWhiteSpace(address))
            {
                result = address;
            }

            if (!string.IsNullOrWhiteSpace(city))
            {
                if (!string.IsNullOrWhiteSpace(result))
                {
                    result += ", ";
                }

                result += city;
            }

            if (!string.IsNullOrWhiteSpace(province))
            {
                if (!string.IsNullOrWhiteSpace(result))
                {
                    result += ", ";
                }

                result += province;
            }

            return result;
        }
    }
}
