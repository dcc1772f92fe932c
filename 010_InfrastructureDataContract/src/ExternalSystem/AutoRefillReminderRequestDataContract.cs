/*
 * Describes the auto-refill reminder that tells a patient how many refills remain on a
 * prescription, carried by the base communication request. The overrides fix the refill-due
 * message type, the refills-remaining subtype, the auto-refill-reminder communication type,
 * escalation level 0 and template version 12. Parameters maps the patient and store fields set on
 * the base class to template keys. No state lives in this class; all values come from the base.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;

namespace Infrastructure.DataContract.ExternalSystem
{
    /// <summary>
    /// Auto Refill Reminder Communication Request for Sending "You have X Refills Left For This Prescription" SMS or email to a patient with an existing pharmacy
    /// </summary>
    public class AutoRefillReminderRequestDataContract : CommunicationRequestDataContract
    {
        /// <summary>
        /// Kept only so serializers can create an instance; the Obsolete attribute flags any direct
        /// call at compile time.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public AutoRefillReminderRequestDataContract()
        {
        }

        /// <summary>
        /// The settings object is passed straight to the base constructor.
        /// </summary>
        public AutoRefillReminderRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType
        {
            get
            {
                return PatientCommunicationNotificationMessageType.RxDueForRefill;
            }
        }

        public override PatientCommunicationNotificationMessageSubType MessageSubType
        {
            get
            {
                // Differs from the no-refills-left reminder only in this subtype and the
                // communication type; both share the RxDueForRefill message type.
                return PatientCommunicationNotificationMessageSubType.RxDueForRefill_AutoRefillReminder_RefillsRemaining;
            }
        }

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType
        {
            get
            {
                return CommunicationNotificationMessageType.AutoRefillReminder;
            }
        }

        public override int EscalationLevel
        {
            get
            {
                // Fixed at zero for every instance, as in the no-refills-left variant.
                return 0;
            }
        }

        public override int Version
        {
            get
            {
                return 12;
            }
        }

        public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                // Each read allocates a new array with the same eight keys as the no-refills
                // variant. Null first or last names become empty strings. A store phone that does
                // not match the phone pattern is sent as an empty string.
                return new[] {
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                    new KeyValuePair<string, string>("StoreName", StoreName),
                    new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)),
                    new KeyValuePair<string, string>("StoreAddress1", StoreAddress1),
                    new KeyValuePair<string, string>("StoreAddress2", StoreAddress2),
                    new KeyValuePair<string, string>("StoreAddress1CityProv", StoreAddressCityProv),
                    new KeyValuePair<string, string>("StoreCityProvPostal", StoreCityProvPostal)
                };
            }
        }
    }
}
