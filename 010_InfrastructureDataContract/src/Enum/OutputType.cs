/*
 * Whether an output goes in a compliance pack (0) or outside one.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.OutputType))]
    public enum OutputType
    {
        CompliancePack,
        OutOfCompliancePack
    }
}
