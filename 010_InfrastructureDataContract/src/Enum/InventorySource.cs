/*
 * Inventory sources; the only member, Inventory1, is 0, which is also the default value.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.InventorySource))]
    public enum InventorySource
    {
        Inventory1
    }
}
