/*
 * When postdated inventory applies: when a postdated dispense is managed (0) or when it is created
 * (1).
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PostdatedInventoryOptions))]
    public enum PostdatedInventoryOptions
    {
        WhenPostdatedDispenseIsManaged,
        WhenPostdatedDispenseIsCreated
    }
}
