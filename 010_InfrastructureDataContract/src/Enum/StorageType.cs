/*
 * Storage locations with resource text; no member is 0, so a default StorageType is unnamed.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.StorageType))]
    public enum StorageType
    {
        Database = 1,
        ExternalStorage = 2
    }
}
