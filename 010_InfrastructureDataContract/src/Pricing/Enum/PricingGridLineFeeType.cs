/*
 * Sets how a grid line fee is expressed, with implicit values 0 to 3 and Fee as the default.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Pricing.Enum {
    [EnumResource(typeof(Resources.Enum.PricingGridLineFeeType))]
    public enum PricingGridLineFeeType {
        Fee, 
        CostPercent,
        SalePricePercent,
        SalePriceFixe
    }
}
