/*
 * Message version values; the single member is 1, so the zero default matches no named member.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.DsqMessageVersion))]
    public enum DsqMessageVersion
    {
        DsqG2v9 = 1 
    }
}
