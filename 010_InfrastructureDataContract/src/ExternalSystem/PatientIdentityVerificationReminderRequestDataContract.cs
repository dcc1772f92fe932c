/*
 * Makes the identity-verification reminder notice by reusing the virtual-visit reminder contract's
 * data and overriding its routing values and template parameters. The event time text and meeting
 * links come from the base, and the settings constructor passes the settings through unchanged.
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
    public class PatientIdentityVerificationReminderRequestDataContract : PatientVirtualVisitReminderRequestDataContract
    {
        /// <summary>
        /// Exists for serializers. Its Obsolete mark warns on any direct call, so code should
        /// create instances with settings.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientIdentityVerificationReminderRequestDataContract()
        {
        }

        public PatientIdentityVerificationReminderRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// Fixed at None, so the variation does not vary by instance.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.None;

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_VirtualIdentityVerificationReminder;

        public override Infrastructure.DataContract.Enum.CommunicationNotificationMessageType CommunicationNotificationMessageType => Infrastructure.DataContract.Enum.CommunicationNotificationMessageType.ReminderIdentityVerificationAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Constant version; the template revision is the same for every reminder built from this
        /// class.
        /// </summary>
        public override int Version => 5;

        /// <summary>
        /// Rebuilt on every read. Null patient names become empty strings, while the inherited time
        /// text and the two guest meeting links pass through unchanged, so a null link reaches the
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
