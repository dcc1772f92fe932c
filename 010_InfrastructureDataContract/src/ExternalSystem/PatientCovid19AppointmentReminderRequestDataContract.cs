/*
 * Describes a COVID-19 appointment reminder notification, with optional online-guest handling
 * inherited from the base. The caller sets the local start and end through SetStartAndEndDateLocal
 * and may call SetOnlineGuest. Reading Parameters then produces the store, patient and
 * appointment-time entries, plus the client reference when the guest flag is on.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class PatientCovid19AppointmentReminderRequestDataContract : OnlineGuestCommunicationRequestDataContract,
        ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        [DataMember] public DateTime StartDateLocal;
        [DataMember] public DateTime EndDateLocal;

        /// <summary>
        /// Public only so serializers can create the object; the obsolete mark steers code to the
        /// settings overload.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientCovid19AppointmentReminderRequestDataContract()
        {
        }

        public PatientCovid19AppointmentReminderRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType =>
            PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationCovidReminder;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.ReminderCovid19Appointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Chosen from IsOnlineGuest on each read: a guest request reports 5, any other reports 4.
        /// </summary>
        public override int Version => IsOnlineGuest ? 5 : 4;

        /// <summary>
        /// Formats StartDateLocal and EndDateLocal together in the base culture; both default to
        /// DateTime.MinValue when SetStartAndEndDateLocal was skipped.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// The first array holds five fixed entries. Union appends the client-reference pair only
        /// for guests, giving six entries in that case. Because the keys all differ, no entry is
        /// removed as a duplicate, and order is kept as written.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new KeyValuePair<string, string>[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName), new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
        }.Union(IsOnlineGuest
            ? new[] { new KeyValuePair<string, string>("AppointmentClientReference", AppointmentClientReference) }
            : Array.Empty<KeyValuePair<string, string>>()).ToArray();
    }
}
