/*
 * Makes the identity-verification rescheduled notice on top of the virtual-visit rescheduled
 * contract. It overrides the routing values and sends both the old and new appointment times plus
 * the meeting links. All of the data, including the old time text, is inherited, and the settings
 * go straight to the base constructor.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientIdentityVerificationRescheduledRequestDataContract : PatientVirtualVisitRescheduledRequestDataContract
    {
        /// <summary>
        /// Exists for serializers. The Obsolete mark warns on direct use.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientIdentityVerificationRescheduledRequestDataContract()
        {
        }

        public PatientIdentityVerificationRescheduledRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// Fixed at None, so no instance data selects a template variation.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.None;

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_VirtualIdentityVerificationChanged;

        public override Infrastructure.DataContract.Enum.CommunicationNotificationMessageType CommunicationNotificationMessageType => Infrastructure.DataContract.Enum.CommunicationNotificationMessageType.RescheduleIdentityVerificationAppointment;

        public override int EscalationLevel => 0;

        public override int Version => 5;

        /// <summary>
        /// Rebuilt on every read. The EventDateTimeRangeText key carries the previous slot from
        /// OldEventDateTimeText, and EventDateTimeText carries the new slot. Names fall back to
        /// empty strings, and the links pass through as they stand.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters =>
            new[]
                {
                    new KeyValuePair<string, string>("StoreName", StoreName),
                    new KeyValuePair<string, string>("StorePhone",
                        PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)),
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                    new KeyValuePair<string, string>("EventDateTimeRangeText", OldEventDateTimeText),
                    new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText),
                    new KeyValuePair<string, string>("AppointmentGuestMeetingUrl", AppointmentGuestMeetingUrl),
                    new KeyValuePair<string, string>("AppointmentGuestMeetingTestUrl", AppointmentGuestMeetingTestUrl),
                };
    }
}
