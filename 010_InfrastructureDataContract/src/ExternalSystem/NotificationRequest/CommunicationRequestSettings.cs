/*
 * Settings object that gathers what a notification request needs. It holds the message and
 * recipient types, template variation, person, establishment, language and recipient, the expiry,
 * and an optional registration time, delay and custom message.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.ExternalSystem.NotificationRequest
{
    public class CommunicationRequestSettings
    {
        public CommunicationNotificationMessageType MessageType { get; set; }

        public CommunicationNotificationType NotificationRecipientType { get; set; }

        public PatientCommunicationNotificationTemplateVariation NotificationTemplateVariation { get; set; }

        public IPersonDataContract Person { get; set; }

        public EstablishmentDataContract Establishment { get; set; }

        public EnumLanguage Language { get; set; }

        public string Recipient { get; set; }

        public DateTime ExpirationDate { get; set; }

        public DateTime? NotificationRegistrationDateUtc { get; set; }

        /// <summary>
        /// Nullable, so an unset delay stays distinct from a delay of zero.
        /// </summary>
        public int? Delay { get; set; }

        public string CustomMessage { get; set; }

    }
}
