namespace Pharmacy.DataContract.Notification.Enum
{
    /// <summary>
    /// Identifies the resource that will be associated with a notification recipient.
    /// </summary>
    public enum NotificationRecipientReferenceType
    {
        /// <summary>
        /// Associates a recipient with a work order.
        /// </summary>
        WorkOrder
    }
}
