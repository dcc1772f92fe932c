using System;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Pricing;

namespace Infrastructure.Common.Helpers
{
    /// <summary>
    /// Helper method to retrieve a price from a list based on certain conditions.
    /// </summary>
    public static class PriceHelper
    {
        /// <summary>
        /// Determines if the real price is one-cent different from the compute price (used with ACA's)
        /// </summary>
        /// <param name="computePrice">The total price of all items included on a claim.</param>
        /// <param name="realPrice">The price assigned to a real code.</param>
        /// <returns>True if one-cent different; false otherwise.</returns>
        public static bool IsOneCentDifference(decimal computePrice, decimal realPrice)
        {
            // A zero on either side always reports no difference, so a missing price never counts
            // as one cent off.
            if (computePrice == decimal.Zero || realPrice == decimal.Zero)
            {
                return false;
            }
            // Both bounds and the real price are rounded to two places before comparing; for
            // example, a compute price of 10.00 matches real prices 9.99 and 10.01 but not 10.00
            // itself.
            var adjustedLowerBound = Math.Round(computePrice - 0.01m, 2);
            var adjustedUpperBound = Math.Round(computePrice + 0.01m, 2);
            var checkedRealPrice = Math.Round(realPrice, 2);

            if (adjustedLowerBound == checkedRealPrice || adjustedUpperBound == checkedRealPrice)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines the appropriate price given the input price array.
        /// </summary>
        /// <param name="price"></param>
        /// <param name="priceType"></param>
        /// <param name="date">If not null then try to retrieve price from the historical and current collection; otherwise from the current collection.</param>
        /// <param name="defaultAacConfiguration">If passed in and priceType is null, attempt to get price of configured default AAC price type.</param>
        /// <returns>Price of the priceCode or price of the configured Default AAC Price Type.  If no prices exist then return decimal zero.</returns>
        public static decimal GetPrice(PriceDataContract[] price, PriceType? priceType, DateTime? date, ConfigurationDataContract defaultAacConfiguration = null)
        {
            // A null array or no requested price type yields zero rather than an error.
            if (price == null || !priceType.HasValue)
            {
                return decimal.Zero;
            }

            // Takes the first entry of the requested type; if that entry has no value for the
            // date, later entries of the same type are not tried.
            var item = price.Where(m => m.PriceType == priceType).Select(m => m.GetPriceValueForDate(date)).FirstOrDefault();

            // Check for a default AAC Price Type if user-selected Price type does not exist
            if (item == null && priceType.HasValue && priceType.Value == PriceType.Aac && defaultAacConfiguration != null && defaultAacConfiguration.Parameter != null
                && defaultAacConfiguration.Parameter.UniqueId == ConfigurationProperty.DefaultAac && !string.IsNullOrEmpty(defaultAacConfiguration.Value))
            {
                var defaultAacPriceType = EnumConverter.ConvertBack<PriceType>(defaultAacConfiguration.Value);
                item = price.Where(m => m.PriceType == defaultAacPriceType).Select(m => m.GetPriceValueForDate(date)).FirstOrDefault();
            }

            // Absent prices come back as zero, so callers cannot tell "no price" from a real zero
            // price.
            return item.GetValueOrDefault();
        }

        public static bool PriceExists(PriceDataContract[] price, PriceType priceType)
        {
            // An entry counts only when its PriceValue has a value; this ignores the date and any
            // historical values.
            return (price != null) && (price.Any(m => m.PriceType == priceType && m.PriceValue.HasValue));
        }

        public static PriceType? GetEffectivePriceType(PricingPriceCodeDataContract priceCode, PriceDataContract[] prices, PriceType defaultCostBase)
        {
            // Unrecognized is returned as is, without searching for alternates.
            if (priceCode.CostBase == PriceType.Unrecognized)
                return priceCode.CostBase;

            PriceType? result = priceCode.CostBase;
            if (!PriceExists(prices, result.Value))
            {
                // Alternates are tried in their listed order and the first one that has a price
                // wins, ahead of the default cost base.
                foreach (PriceType costBase in priceCode.AlternateCostBases)
                {
                    if (PriceExists(prices, costBase))
                    {
                        return costBase;
                    }
                }
                if (PriceExists(prices, defaultCostBase))
                {
                    result = defaultCostBase;
                }
                else
                {
                    // Null means none of the primary, alternate or default cost bases has a price.
                    result = null;
                }
            }
            return result;
        }

        public static bool GetIsPpb(PriceDataContract[] prices, DateTime? serviceDate)
        {
            // Assumes a non-null array. The result is true only when both bases exist and Base2 is
            // lower for the service date; a missing dated value counts as zero.
            var base1 = prices.FirstOrDefault(p => p.PriceType == PriceType.Base1);
            var base2 = prices.FirstOrDefault(p => p.PriceType == PriceType.Base2);
            if (base1 != null && base2 != null)
            {
                return (base2.GetPriceValueForDate(serviceDate) ?? 0) < (base1.GetPriceValueForDate(serviceDate) ?? 0);
            }
            return false;
        }
    }
}
