/*
 * How the postdated dispenses report is split: none (0), by product, or by patient.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PostdatedDispensesReportBreakdown))]
    public enum PostdatedDispensesReportBreakdown
    {
        None = 0,
        Product = 1,
        Patient = 2
    }
}
