using Infrastructure.DataContract.Attributes;
using ProductsPriorityNotificationsRes = Infrastructure.DataContract.Resources.Enum.ProductsPriorityNotifications;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the configuration parameters relative to the new notifications that decides when there is an alert that a product is in priority when creating a new command invoice
    /// </summary>
    [EnumResource(typeof(ProductsPriorityNotificationsRes))]
    public enum ProductsPriorityNotifications
    {
        /// <summary>
        /// Ordered from no notification to notifying on every Rx; 0 keeps notifications off by
        /// default.
        /// </summary>
        NoNotification = 0,
        /// <summary>
        /// Notifies on every Rx except those refilled as part of a group.
        /// </summary>
        AllRxExceptGroupRefills = 1,
        AllRx = 2
    }
}
