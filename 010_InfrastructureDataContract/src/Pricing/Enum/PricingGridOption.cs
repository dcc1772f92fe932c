/*
 * Grid combining options are valued 0 to 4 by position, and None is 0, so an unset value reads as
 * None.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Pricing.Enum {
    [EnumResource(typeof(Resources.Enum.PricingGridOption))]
    public enum PricingGridOption {
        None,
        Higher,
        Average,
        Lower,
        Substitute
    }
}
