/*
 * Percent bases are valued by position: Cost = 0, Total = 1, Selling = 2, Fee = 3.
 */
namespace Infrastructure.DataContract.Pricing.Enum {
    public enum PricingPercentType {
        Cost,
        Total,
        Selling,
        Fee
    }
}
