using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Specifies the delivery route types in which the user has chosen to activate
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.DeliveryRouteTypeActivation))]
    public enum DeliveryRouteTypeActivation
    {
        /// <summary>
        /// Each route type has its own bit, so WalkIn | Pickup = 3.
        /// </summary>
        None = 0,

        WalkIn = 0x0001,

        Pickup = 0x0002,

        StoreDelivery = 0x0004,

        Central = 0x0008
    }
}
