/*
 * Where a not-covered amount shows; value 3 equals 1 | 2, meaning both the summary and detail
 * views.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.NotCoveredAmountRxDisplay))]
    public enum NotCoveredAmountRxDisplay
    {
        None = 0,
        RxSummaryIconAndColor = 1,
        RxDetailIconAndColor = 2,
        RxSummaryAndRxDetailIconAndColor = 3
    }
}
