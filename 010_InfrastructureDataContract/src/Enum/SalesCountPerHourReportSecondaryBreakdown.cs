using Infrastructure.DataContract.Attributes;
using SalesCountPerHourReportSecondaryBreakdownRes = Infrastructure.DataContract.Resources.Enum.SalesCountPerHourReportSecondaryBreakdown;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the possible breakdown for the sales count per hour report
    /// </summary>
    [EnumResource(typeof(SalesCountPerHourReportSecondaryBreakdownRes))]
    public enum SalesCountPerHourReportSecondaryBreakdown
    {
        /// <summary>
        /// 0 means the report has no secondary breakdown.
        /// </summary>
        None = 0,
        PrescriptionType = 1,
        DistributionMethod = 2,
        PreparationMethod = 3,
    }
}
