/*
 * Scale kinds are valued 0 to 7; Unknown is 7, while the default is Cost.
 */
namespace Infrastructure.DataContract.Pricing.Enum {
    public enum PricingScaleType {
        Cost,
        Quantity,
        Mixed,
        Fixed,
        Duration,
        Product,
        Unit,
        Unknown
    }
}
