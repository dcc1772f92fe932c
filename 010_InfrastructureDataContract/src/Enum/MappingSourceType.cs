/*
 * Sources a mapping reads from; numbers are fixed, 1 is unused, and All is 9999.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.MappingSourceType))]
    public enum MappingSourceType
    {
        IntermediateDatabase = 0,
        XmlFile = 2,
        ConversionDatabase = 3,

        CentralDataManager = 1000,

        All = 9999,
    }
}
