/*
 * Rounding choices are Current = 0, Previous = 1 and Next = 2, so Current is the default.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Pricing.Enum {
    [EnumResource(typeof(Resources.Enum.PricingRoundingType))]
    public enum PricingRoundingType {
        Current,
        Previous,
        Next
    }
}
