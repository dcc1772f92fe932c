/*
 * Breakdowns for the generic substitution report: ProductName is set to 0, so ThirdParty and
 * Manufacturer follow as 1 and 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.GenericProductSubstitutionReportBreakdown))]
    public enum GenericProductSubstitutionReportBreakdown
    {
        ProductName = 0,
        ThirdParty,
        Manufacturer,
    }
}
