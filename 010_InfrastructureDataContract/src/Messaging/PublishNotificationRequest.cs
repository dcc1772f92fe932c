/*
 * Request to publish one notification for a tenant's mailbox. MessagingNotificationType gives its
 * kind, and its content travels as a plain Payload string.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class PublishNotificationRequest
    {
        [DataMember]
        public long TenantId { get; set; }

        [DataMember]
        public string MailBoxUsername { get; set; }

        [DataMember]
        public MessagingNotificationType MessagingNotificationType { get; set; }

        [DataMember]
        public string Payload { get; set; }
    }
}
