/*
 * Whether a mapping filter applies to the source side or the target side.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.MappingFilterType))]
    public enum MappingFilterType
    {
        Source,
        Target
    }
}
