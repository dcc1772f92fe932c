/*
 * Markup kinds are valued 0 to 4, and Percent, Amount and None hold the same integers as in
 * PricingUpChargeType.
 */
using Infrastructure.DataContract.Attributes;


namespace Infrastructure.DataContract.Pricing.Enum {
    [EnumResource(typeof(Resources.Enum.PricingMarkupType))]
    public enum PricingMarkupType {
        Percent,
        Grid,
        Product,
        Amount,
        None
    }
}
