/*
 * Unit kinds start at 4, so default(PricingUnitType) is 0, which matches no member.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Pricing.Enum {
    [EnumResource(typeof(Resources.Enum.PricingUnitType))]
    public enum PricingUnitType {
        QuantityDispensed = 4,
        ServiceDay = 5,
        ServiceWeek = 6,
        Service = 7
    }
}
