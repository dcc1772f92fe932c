/*
 * Describes the refill-due reminder for a prescription with no refills left. Its overrides fix the
 * RxDueForRefill message type with the NoRefillsRemaining subtype, the
 * ReminderRefillDueNoRefillsLeft notification type, escalation level 0 and version 1. It builds
 * eight template parameters from the inherited patient and store fields. It differs from
 * RefillReminderRequestDataContract only in the subtype and the notification type; the parameter
 * lists match key for key.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;


namespace Infrastructure.DataContract.ExternalSystem.NotificationRequest
{
    public class RefillReminderNoRefillRemainingRequestDataContract :
        CommunicationRequestDataContract
    {
        /// <summary>
        /// Kept for serialization; it leaves every inherited field at its default.
        /// </summary>
        [System.Obsolete("Do not use this constructor, only for serialization")]
        public RefillReminderNoRefillRemainingRequestDataContract()
        {

        }
        
        public RefillReminderNoRefillRemainingRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        {
          
        }

        public override PatientCommunicationNotificationMessageType MessageType
        {
            get { return PatientCommunicationNotificationMessageType.RxDueForRefill; }
        }

        public override PatientCommunicationNotificationMessageSubType MessageSubType
        {
            get { return PatientCommunicationNotificationMessageSubType.RxDueForRefill_NoRefillsRemaining; }
        }

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType
        {
            get { return CommunicationNotificationMessageType.ReminderRefillDueNoRefillsLeft; }
        }

        public override int EscalationLevel
        {
            get { return 0; }
        }

        public override int Version
        {
            get { return 1; }
        }

        /// <summary>
        /// Only the patient names fall back to an empty string. The store fields and the two
        /// combined address values are passed as the base class provides them. The key
        /// StoreAddress1CityProv carries the StoreAddressCityProv value, so keys and property names
        /// do not line up one to one.
        /// </summary>
        public override System.Collections.Generic.KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>[]
                {
                 new System.Collections.Generic.KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreName", StoreName),
                 new System.Collections.Generic.KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreAddress1", StoreAddress1),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreAddress2", StoreAddress2),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreAddress1CityProv", StoreAddressCityProv),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreCityProvPostal", StoreCityProvPostal),
            };
            }
        }
    }
}
