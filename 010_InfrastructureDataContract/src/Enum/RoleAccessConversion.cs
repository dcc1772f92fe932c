/*
 * Conversion permission values: None at zero and Execution at 1 as the only right.
 */
using Infrastructure.DataContract.Attributes;
using RoleAccessConversionRes = Infrastructure.DataContract.Resources.Enum.RoleAccessConversion;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RoleAccessConversionRes))]
    public enum RoleAccessConversion
    {
        None = 0,
        Execution = 1
    }
}
