/*
 * Describes a cancelled vaccination appointment notification that may be sent to an online guest.
 * SetStartAndEndDateLocal records the local window, and SetOnlineGuest from the base optionally
 * switches guest mode on. Parameters then produces the store, patient and formatted time entries,
 * adding the client reference only in guest mode.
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
    public class PatientVaccinationAppointmentCanceledRequestDataContract : OnlineGuestCommunicationRequestDataContract,
        ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        [DataMember] public DateTime StartDateLocal;
        [DataMember] public DateTime EndDateLocal;

        /// <summary>
        /// Public and parameterless for serializers; the obsolete mark keeps application code on
        /// the settings overload.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientVaccinationAppointmentCanceledRequestDataContract()
        {
        }

        public PatientVaccinationAppointmentCanceledRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType =>
            PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationCancelled;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.CancelVaccinationAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Read from IsOnlineGuest: 5 once SetOnlineGuest has run, 4 otherwise, so the order of
        /// those calls matters.
        /// </summary>
        public override int Version => IsOnlineGuest ? 5 : 4;

        /// <summary>
        /// Uses the base culture; with no call to SetStartAndEndDateLocal, both ends are
        /// DateTime.MinValue.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Returns five entries for a regular patient and six for a guest, where
        /// AppointmentClientReference comes last. The keys never repeat, so Union keeps every entry
        /// in its written order.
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
