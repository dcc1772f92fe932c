using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Ssrs.ReportGroups;

namespace Infrastructure.DataContract.Enum.ReportGroups
{
    /// <summary>
    /// The groups of fields on the parameters panel of the sales count per hour report; a
    /// validator's GroupId names the group it checks.
    /// </summary>
    [EnumResource(typeof(SalesCountPerHourReportPanelGroupRes))]
    public enum SalesCountPerHourReportPanelGroup
    {
        MainGroup = 0
    }
}
