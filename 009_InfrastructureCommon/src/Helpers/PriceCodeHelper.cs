namespace Infrastructure.Common.Helpers
{
    public class PriceCodeHelper
    {
        /// <summary>
        /// Check if price code is negociated
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsNegotiatedPriceCode(string priceCode)
        {
            // Order does not matter because every check is a prefix test; "GM" is excluded from
            // RCMP so a code matches only one payer.
            return IsRamqPriceCode(priceCode)
                || IsNihbPriceCode(priceCode)
                || IsNationalDefencePriceCode(priceCode)
                || IsRcmpPriceCode(priceCode)
                || IsVeteransAffairsPriceCode(priceCode)
                || IsOdbPriceCode(priceCode)
                || IsNunatsiavutPriceCode(priceCode)
                || IsGlucoseMeterPriceCode(priceCode)
                || IsRefugeesPriceCode(priceCode);
        }

        /// <summary>
        /// Check if price code is from RAMQ
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsRamqPriceCode(string priceCode)
        {
            // Each payer check is a case-insensitive first-letter test and returns false for null
            // or empty codes.
            return priceCode?.StartsWith("B", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
        }

        /// <summary>
        /// Check if price code is from NIHB
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsNihbPriceCode(string priceCode)
        {
            return priceCode?.StartsWith("A", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
        }

        /// <summary>
        /// Check if price code is from National Defence
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsNationalDefencePriceCode(string priceCode)
        {
            return priceCode?.StartsWith("F", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
        }

        /// <summary>
        /// Check if price code is from RCMP
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsRcmpPriceCode(string priceCode)
        {
            // Codes starting with "GM" belong to glucose meters, so RCMP takes every other "G"
            // code; the null-conditional on the second test never fires once the first is true.
            return (priceCode?.StartsWith("G", System.StringComparison.InvariantCultureIgnoreCase) ?? false) && !(priceCode?.StartsWith("GM", System.StringComparison.InvariantCultureIgnoreCase) ?? false);
        }

        /// <summary>
        /// Check if price code is from Veterans Affairs
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsVeteransAffairsPriceCode(string priceCode)
        {
            return priceCode?.StartsWith("V", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
        }

        /// <summary>
        /// Check if price code is from ODB
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsOdbPriceCode(string priceCode)
        {
            return priceCode?.StartsWith("O", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
        }

        /// <summary>
        /// Check if price code is from Nunatsiavut
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsNunatsiavutPriceCode(string priceCode)
        {
            return priceCode?.StartsWith("U", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
        }

        /// <summary>
        /// Check if price code is for glucose meters
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsGlucoseMeterPriceCode(string priceCode)
        {
            // Must stay a two-letter test so it does not overlap IsRcmpPriceCode.
            return priceCode?.StartsWith("GM", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
        }

        /// <summary>
        /// Check if price code is for refugees
        /// </summary>
        /// <param name="priceCode"></param>
        /// <returns></returns>
        public static bool IsRefugeesPriceCode(string priceCode)
        {
            return priceCode?.StartsWith("R", System.StringComparison.InvariantCultureIgnoreCase) ?? false;
        }
    }
}
