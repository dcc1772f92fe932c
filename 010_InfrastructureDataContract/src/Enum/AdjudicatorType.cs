/*
 * A byte-backed two-way choice with Public at 0, so an unset value reads as Public.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AdjudicatorType))]
    public enum AdjudicatorType : byte
    {
        Public = 0,
        Private = 1
    }
}
