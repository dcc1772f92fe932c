/*
 * Sort order for the postdated dispenses report; ServiceDate is 0 and so the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PostdatedDispensesReportSort))]
    public enum PostdatedDispensesReportSort
    {
        ServiceDate = 0,
        ProductName = 1,
        RxNumber = 2,
        InCompliancePack = 3
    }
}
