/*
 * Sort keys for the follow-ups report, from DueDate at 0 through InCharge at 4, each with an
 * explicit value.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.FollowUpsReportSort))]
    public enum FollowUpsReportSort
    {
        DueDate = 0,
        Description = 1,
        RxNumber = 2,
        Product = 3,
        InCharge = 4,
    }
}
