using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Extension helpers that pick between a price's current and previous value. Both values are
    /// nullable, so a result can be null even when the contract itself is present.
    /// </summary>
    public static class PriceDataContractExtensions
    {
        /// <summary>
        /// Retrieves the price value of the price that is active at the indicated date
        /// </summary>
        /// <param name="value">
        /// The price.
        /// </param>
        /// <param name="date">
        /// The date.
        /// </param>
        /// <returns>
        /// The <see cref="decimal"/> value representing the price value of the price that is active at the indicated date.
        /// </returns>
        public static decimal? GetPriceValueForDate(this PriceDataContract value, DateTime? date)
        {
            // If Price Info is not available
            if (value == null)
            {
                return null;
            }

            // If the effective date of the prices is available, 
            // the function finds the price that is active at the indicated date
            if (value.StartDate.HasValue && date.HasValue)
            {
                // Only calendar days are compared, so a date on the start day counts as active
                // whatever its time. For example, with a start of the 10th, a date on the 10th at
                // 00:01 returns PriceValue and the 9th returns PreviousPriceValue.
                return date.Value.Date >= value.StartDate.Value.Date ? value.PriceValue : value.PreviousPriceValue;
            }

            // In the case the effective date is not available, 
            // the function returns the price value ignoring the indicated date
            return value.PriceValue != null ? value.PriceValue : value.PreviousPriceValue;
        }
    }
}
