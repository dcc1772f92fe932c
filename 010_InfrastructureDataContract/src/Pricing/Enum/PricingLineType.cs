/*
 * Pricing line kinds are valued by position from GridCost = 0 to GridUnit = 8, so inserting a
 * member before the end renumbers every later one.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Pricing.Enum {
    [EnumResource(typeof(Resources.Enum.PricingLineType))]
    public enum PricingLineType {
        GridCost,
        GridQuantity,
        GridLink,
        TableLine,
        RoundingLine,
        GridFixed,
        GridDuration,
        GridProduct,
        GridUnit
    }
}
