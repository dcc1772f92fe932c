/*
 * Describes the auto-refill reminder that tells a patient a prescription has no refills left, as a
 * message the base communication request can carry. The overrides fix how it is classed: the
 * refill-due message type, the no-refills-remaining subtype, its own communication type,
 * escalation level 0 and template version 12. Parameters turns the patient and store fields held
 * by the base class into named template values. The class keeps no state of its own, so everything
 * it reads must already be set on the base.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;

namespace Infrastructure.DataContract.ExternalSystem
{
    /// <summary>
    /// Auto Refill Reminder Communication Request for Sending "You Have No Refills Left For This Prescription" SMS or email to a patient with an existing pharmacy
    /// </summary>
    public class AutoRefillReminderNoRefillsLeftRequestDataContract : CommunicationRequestDataContract
    {
        /// <summary>
        /// Serializers need a parameterless constructor. The Obsolete attribute makes the compiler
        /// warn at any direct call, so code that builds a request should use the settings overload.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public AutoRefillReminderNoRefillsLeftRequestDataContract()
        {
        }

        /// <summary>
        /// Settings are handed unchanged to the base constructor.
        /// </summary>
        public AutoRefillReminderNoRefillsLeftRequestDataContract(CommunicationRequestSettings notificationSettings)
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
                // This subtype and the communication type below are what set this request apart
                // from the refills-remaining reminder, which shares the same message type.
                return PatientCommunicationNotificationMessageSubType.RxDueForRefill_AutoRefillReminder_NoRefillsRemaining;
            }
        }

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType
        {
            get
            {
                return CommunicationNotificationMessageType.AutoRefillReminderNoRefillsLeft;
            }
        }

        /// <summary>
        /// This level and the version below are constants, the same for every instance and equal to
        /// those of the refills-remaining reminder.
        /// </summary>
        public override int EscalationLevel
        {
            get
            {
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
                // A fresh array is built on every read. Only the patient names turn null into
                // empty; store values pass through as they are. The phone goes through
                // PhoneNumberFormatter, so text it cannot match, such as "555-12", becomes an
                // empty string rather than the raw input.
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
