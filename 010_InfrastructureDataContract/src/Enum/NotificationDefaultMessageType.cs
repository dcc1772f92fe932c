/*
 * Default notification message kinds, numbered implicitly 0 to 5 in declared order, so reordering
 * changes stored numbers.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.NotificationDefaultMessageType))]
    public enum NotificationDefaultMessageType
    {
        PickUpInPharmacy,
        Delivered,
        PickedUpOutsidePharmacy,
        Delay,
        Email,
        Web
    }
}
