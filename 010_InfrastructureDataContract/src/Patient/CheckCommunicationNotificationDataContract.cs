using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Patient
{
    /// <summary>
    /// Criteria for checking a recipient's notifications in a date window. It has no DataContract
    /// attribute, so the DataMember marks are not used by the data-contract serializer.
    /// </summary>
    public class CheckCommunicationNotificationDataContract
    {
        [DataMember]
        public Guid RecipientUniqueId { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Null means the notification type is not used as a filter.
        /// </summary>
        [DataMember]
        public CommunicationNotificationType? NotificationType { get; set; }

        [DataMember]
        public CommunicationNotificationMessageType MessageType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all notifications with status "Declined" should be skipped from search.
        /// </summary>
        [DataMember]
        public bool ExcludeDeclined { get; set; }
    }
}
