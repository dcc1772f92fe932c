/*
 * Filter for reading communication notifications. It holds a date range; optional patient,
 * in-charge person, sender and sending preference; message type, mode and status; and paging.
 */
#region Using Directives

using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

#endregion

namespace Infrastructure.DataContract.Patient
{
    [DataContract]
    public class ReadCommunicationNotificationsDataContract
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public Guid? InChargePersonUniqueId { get; set; }

        [DataMember]
        public Guid? SenderUniqueId { get; set; }

        /// <summary>
        /// NotificationType is typed as CommunicationNotificationSendingPreference and is nullable.
        /// MessageType, MessageMode and Status are plain enums, so they always carry a value.
        /// </summary>
        [DataMember]
        public CommunicationNotificationSendingPreference? NotificationType { get; set; }

        [DataMember]
        public CommunicationNotificationMessageType MessageType { get; set; }

        [DataMember]
        public CommunicationNotificationMessageMode MessageMode { get; set; }

        [DataMember]
        public CommunicationNotificationStatus Status { get; set; }

        [DataMember]
        public PagingDataContract Paging { get; set; }
        
    }
}
