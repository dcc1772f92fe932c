using Infrastructure.DataContract.Attributes;
using ProfessionalServicesReportGroupingTypeRes = Infrastructure.DataContract.Resources.Enum.ProfessionalServicesReportGroupingType;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the possible grouping fields in the professional services' report.
    /// </summary>
    [EnumResource(typeof(ProfessionalServicesReportGroupingTypeRes))]
    public enum ProfessionalServicesReportGroupingType
    {
        /// <summary>
        /// 0 groups nothing, so an unset grouping produces an ungrouped report.
        /// </summary>
        NoGrouping = 0,
        HealthProfessional = 1,
        ServiceType = 2,
        /// <summary>
        /// The detailed variant of ServiceType, listed as a separate grouping choice.
        /// </summary>
        ServiceTypeDetailed = 3,
        Pharmacist = 4
    }
}
