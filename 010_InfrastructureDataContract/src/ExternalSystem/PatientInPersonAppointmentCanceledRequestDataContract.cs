/*
 * Builds the request for a patient message saying an in-person appointment was cancelled, and
 * fixes its message type, subtype, communication type and escalation level. Callers construct it
 * from settings, set the local start and end with SetStartAndEndDateLocal, and then read
 * Parameters. Parameters formats those times in the request's culture and pairs them with store
 * and patient details. Online guests get template version 5 and one extra booking reference pair;
 * everyone else gets version 4.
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
    public class PatientInPersonAppointmentCanceledRequestDataContract : OnlineGuestCommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// Local start and end of the cancelled slot. Both stay DateTime.MinValue until
        /// SetStartAndEndDateLocal runs, and that value would then be formatted into
        /// EventDateTimeText.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;

        /// <summary>
        /// Kept for serializers. Calling it from code raises a compile warning, and the
        /// settings-taking base constructor does not run.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientInPersonAppointmentCanceledRequestDataContract()
        { }

        public PatientInPersonAppointmentCanceledRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        { }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_InPersonMeetingCancelled;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.CancelInPersonAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Version 5 goes with the six-pair guest parameter set in Parameters, and version 4 with
        /// the five-pair set.
        /// </summary>
        public override int Version => (IsOnlineGuest ? 5 : 4);

        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Rebuilt on every read, so it reflects the fields as they are now, and a null first or
        /// last name becomes an empty string. Union adds the reference pair only for online guests,
        /// and its key differs from the other five, so nothing is dropped. For a guest the result
        /// has six pairs; otherwise it has five.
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
