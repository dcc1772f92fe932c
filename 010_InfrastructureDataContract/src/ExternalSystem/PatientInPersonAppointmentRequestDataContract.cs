/*
 * Builds the request announcing a newly booked in-person appointment, with fixed message type,
 * subtype, communication type and escalation level zero. After construction from settings, the
 * caller supplies the slot's local start and end through SetStartAndEndDateLocal. Parameters then
 * yields the store, patient and formatted slot text, plus a booking reference for online guests.
 * The same guest flag also selects template version 5 over 4.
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
    public class PatientInPersonAppointmentRequestDataContract : OnlineGuestCommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// Start and end of the booked slot in local time. These are DateTime.MinValue until
        /// SetStartAndEndDateLocal is called.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;

        /// <summary>
        /// For serialization only. Using it in code gives a compile warning, and the settings
        /// passed to the other constructor never reach the base.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientInPersonAppointmentRequestDataContract()
        { }

        public PatientInPersonAppointmentRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        { }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_InPersonMeetingCreated;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.InPersonAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// The guest flag raises the version from 4 to 5, in step with the extra pair that
        /// Parameters adds for guests.
        /// </summary>
        public override int Version => (IsOnlineGuest ? 5 : 4);

        /// <summary>
        /// Formats the slot with the request's culture at read time, not when the times are set.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Evaluated fresh each time. Guest requests yield six pairs ending with
        /// AppointmentClientReference, and others yield five. Null names become empty strings.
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
