/*
 * Makes the identity-verification cancellation notice from the virtual-visit cancellation
 * contract. It overrides the variation, message routing values and version, and it sends only
 * store, patient and event-time parameters. All data fields are inherited, and the settings go
 * straight to the base constructor.
 */
#nullable disable
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientIdentityVerificationCanceledRequestDataContract : PatientVirtualVisitCanceledRequestDataContract
    {
        /// <summary>
        /// Exists for serializers. The Obsolete mark warns on direct use.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientIdentityVerificationCanceledRequestDataContract()
        {
        }

        public PatientIdentityVerificationCanceledRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// The routing values are constants, so every instance of this class maps to the same
        /// subtype and template version whatever its data.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.None;
        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_VirtualIdentityVerificationCancelled;
        public override Infrastructure.DataContract.Enum.CommunicationNotificationMessageType CommunicationNotificationMessageType => Infrastructure.DataContract.Enum.CommunicationNotificationMessageType.CancelIdentityVerificationAppointment;
        public override int EscalationLevel => 0;
        public override int Version => 5;

        /// <summary>
        /// Unlike the created, reminder and rescheduled notices, this one carries no meeting links,
        /// only the inherited event time. Names fall back to empty strings, and the array is
        /// rebuilt on each read.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters =>
            new[]
                {
                    new KeyValuePair<string, string>("StoreName", StoreName),
                    new KeyValuePair<string, string>("StorePhone",
                        PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)),
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                    new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText),
                };
    }
}
