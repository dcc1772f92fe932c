/*
 * Time spans from All to OneYear, numbered implicitly 0 to 4, so inserting a member renumbers
 * those after it.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.DurationPeriod))]
    public enum DurationPeriod
    {
        All,
        OneMonth,
        ThreeMonths,
        SixMonths,
        OneYear
    }
}
