/*
 * Record of one communication notification for a tenant: its type, message type and source, the
 * recipient, the message body, delivery status, unsubscribe date, and creation and modification
 * audit data.
 */
#region Using Directives

using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

#endregion

namespace Infrastructure.DataContract.Patient
{
    [DataContract]
    public class CommunicationNotificationDataContract : DataContractBase
    {
        /// <summary>
        /// TenantId is an Int32 here, while the messaging contracts use long.
        /// </summary>
        [DataMember]
        public Int32 TenantId { get; set; }

        [DataMember]
        public CommunicationNotificationType NotificationType { get; set; }

        [DataMember]
        public CommunicationNotificationMessageType MessageType { get; set; }

        [DataMember]
        public CommunicationNotificationSource NotificationSource { get; set; }

        [DataMember]
        public String Recipient { get; set; }

        [DataMember]
        public Guid RecipientUniqueId { get; set; }

        [DataMember]
        public String RecipientFullName { get; set; }

        [DataMember]
        public RecipientType RecipientType { get; set; }

        [DataMember]
        public String MessageBody { get; set; }

        /// <summary>
        /// NotificationGuid, NotificationStatus and UnsubscribeDate are nullable and can arrive
        /// without a value.
        /// </summary>
        [DataMember]
        public Guid? NotificationGuid { get; set; }

        [DataMember]
        public CommunicationNotificationStatus? NotificationStatus { get; set; }

        [DataMember]
        public DateTime? UnsubscribeDate { get; set; }

        [DataMember]
        public Guid? CreationUserUniqueId { get; set; }

        [DataMember]
        public String CreationUserFullName { get; set; }

        /// <summary>
        /// Creation is recorded by user id and name plus this flag for an internal service;
        /// CreationDate is the only audit date that is not nullable.
        /// </summary>
        [DataMember]
        public Boolean IsCreationUserInternalService { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Both modification fields are nullable, so a record can leave them null.
        /// </summary>
        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }
    }
}
