/*
 * Builds the request for a reminder about an upcoming in-person appointment, with fixed message
 * type, subtype, communication type and zero escalation. The flow is: construct from settings,
 * store the slot's local start and end through SetStartAndEndDateLocal, then read Parameters.
 * Parameters turns the slot into culture-formatted text next to store and patient fields. Whether
 * the patient is an online guest decides both the template version and whether a booking reference
 * is sent.
 */
#region

using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientInPersonAppointmentReminderRequestDataContract : OnlineGuestCommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// Local slot times used only by EventDateTimeText. They default to DateTime.MinValue if
        /// the setter is skipped.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;

        /// <summary>
        /// Only for serializers. Code use triggers an Obsolete warning and skips the base
        /// constructor that takes settings.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientInPersonAppointmentReminderRequestDataContract()
        { }

        public PatientInPersonAppointmentReminderRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        { }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_InPersonMeetingReminder;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReminderInPersonAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Example: IsOnlineGuest true gives 5, false gives 4, matching the larger and smaller
        /// parameter sets below.
        /// </summary>
        public override int Version => IsOnlineGuest ? 5 : 4;

        /// <summary>
        /// Computed on each access from the current slot fields and LanguageCultureInfo, so set the
        /// slot before reading it.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// The base five pairs always come first. The AppointmentClientReference pair is added
        /// after them only for online guests. Null first or last names are sent as empty strings.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
        }
            .Union(IsOnlineGuest
                ? new[] {
                    new KeyValuePair<string, string>("AppointmentClientReference", AppointmentClientReference)
                }
                : new KeyValuePair<string, string>[0])
            .ToArray();
    }
}
