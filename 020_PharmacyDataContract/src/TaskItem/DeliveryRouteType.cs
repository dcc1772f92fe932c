using Pharmacy.DataContract.Ressource.TaskItem;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.TaskItem
{
    /// <summary>
    /// Display text for each member comes from the resource type named in the attribute.
    /// </summary>
    [EnumResourceAttribute(typeof(Ressource.TaskItem.DeliveryRouteType))]
    public enum DeliveryRouteType
    {
        /// <summary>
        /// Unknown is 0, so an unset route is distinct from Pickup, which is 1.
        /// </summary>
        Unknown = 0,
        Pickup = 1,
        StoreDelivery = 2,
        WalkIn = 3,

        /// <summary>
        /// Mail and Courier: routes that the ScriptPro fill priority tells apart from a pickup.
        /// </summary>
        Mail = 4,
        Courier = 5,
        DriveThru = 6,
        /// <summary>
        /// A work order entered on demand (never an auto-refill delivery preference).
        /// </summary>
        OnDemandWorkOrderEntry = 7,
    }
}
