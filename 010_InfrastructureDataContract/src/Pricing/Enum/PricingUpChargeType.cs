/*
 * Up-charge kinds reuse PricingMarkupType's values for Percent, Amount and None but list them in
 * reverse order, and Percent = 0 is the default.
 */
using Infrastructure.DataContract.Attributes;
using Resources = Infrastructure.DataContract.Resources;

namespace Infrastructure.DataContract.Pricing.Enum {
    [EnumResource(typeof(Resources.Enum.PricingUpChargeType))]
    public enum PricingUpChargeType {
        None = 4,
        Amount = 3,
        Percent = 0
    }
}
