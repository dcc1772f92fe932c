/*
 * Whether costs are shown without or with a breakdown; NeverWithBreakdown is 0, so an unset value
 * means no breakdown.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Cost Break Down Mode
    /// </summary>
    [EnumResource((typeof(Resources.Enum.PharmacyLinkCostBreakdown)))]
    public enum PharmacyLinkCostBreakdown
    {
        NeverWithBreakdown,
        AlwaysWithBreakdown,
    }
}
