using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(MappingFilterType))]
    public enum MappingFilterType
    {
        Source,
        Target
    }
}
