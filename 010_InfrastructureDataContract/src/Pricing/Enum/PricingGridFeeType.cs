/*
 * Grid fee kinds are numbered implicitly from Active = 0 to PerService = 7, so appending a member
 * keeps the existing values.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Pricing.Enum {
    public enum PricingGridFeeType {
        Active,
        CostPercent,
        SellingPercent,
        FixedSelling,
        PerQuantity,
        PerDay,
        PerWeek,
        PerService
    }
}
