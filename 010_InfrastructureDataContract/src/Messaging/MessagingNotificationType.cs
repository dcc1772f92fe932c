using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    /// <summary>
    /// Represents all types of messaging notifications that can be broadcasted to the connected clients.
    /// </summary>
    [DataContract]
    public enum MessagingNotificationType
    {
        /// <summary>
        /// A standard notification instance.
        /// </summary>
        [EnumMember]
        Notification,
        /// <summary>
        /// New Messages Notification.
        /// </summary>
        [EnumMember]
        NewMessage,
        /// <summary>
        /// Update Folder Notification.
        /// </summary>
        [EnumMember]
        UpdateFolder,
        /// <summary>
        /// Flag Changed Notification.
        /// </summary>
        [EnumMember]
        FlagsChanged,
        /// <summary>
        /// Connection idle state changed notification.
        /// </summary>
        [EnumMember]
        IdleConnectedChanged
    }
}
