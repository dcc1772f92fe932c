/*
 * Percent = 0 and Amount = 3 match PricingMarkupType, so an integer cast between the two enums
 * keeps both names.
 */
namespace Infrastructure.DataContract.Pricing.Enum {
    public enum PricingMarkupFeeType {
        Percent,
        Amount = 3
    }
}
