/*
 * Makes the identity-verification "appointment created" notice by reusing the virtual-visit
 * appointment contract for its data and overriding only the routing values and template
 * parameters. The event time text and both meeting links are inherited. The settings constructor
 * passes the settings straight to the base.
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
    public class PatientIdentityVerificationAppointmentRequestDataContract : PatientVirtualVisitAppointmentRequestDataContract
    {
        /// <summary>
        /// Exists for serializers. Its Obsolete mark warns on direct calls, so code should use the
        /// settings constructor.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientIdentityVerificationAppointmentRequestDataContract()
        {
        }

        public PatientIdentityVerificationAppointmentRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// Fixed at None, so this notice never picks a template variation from instance data.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.None;

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_VirtualIdentityVerificationCreated;

        public override Infrastructure.DataContract.Enum.CommunicationNotificationMessageType CommunicationNotificationMessageType => Infrastructure.DataContract.Enum.CommunicationNotificationMessageType.IdentityVerificationAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// A fixed template version, independent of any instance state.
        /// </summary>
        public override int Version => 5;

        /// <summary>
        /// Builds a new array on each read. Null names become empty strings, but the inherited time
        /// text and the two meeting links pass through unchanged, so a missing link reaches the
        /// template as null.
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
                    new KeyValuePair<string, string>("AppointmentGuestMeetingUrl", AppointmentGuestMeetingUrl),
                    new KeyValuePair<string, string>("AppointmentGuestMeetingTestUrl", AppointmentGuestMeetingTestUrl),
                };
    }
}
