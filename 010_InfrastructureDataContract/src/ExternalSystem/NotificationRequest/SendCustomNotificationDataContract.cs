/*
 * Request shape for sending a custom message to one patient, who is identified by unique id. It
 * carries a message type, a sending preference, an expiry and an optional delay.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.ExternalSystem.NotificationRequest
{
    public class SendCustomNotificationDataContract
    {
        public CommunicationNotificationMessageType MessageType { get; set; }

        public CommunicationNotificationSendingPreference CommunicationPreference { get; set; }

        public Guid PatientUniqueId { get; set; }

        public DateTime ExpirationDate { get; set; }

        public int? Delay { get; set; }

        public string Message { get; set; }

    }
}
