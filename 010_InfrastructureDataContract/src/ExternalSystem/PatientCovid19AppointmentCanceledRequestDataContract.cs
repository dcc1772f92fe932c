/*
 * Describes a cancelled COVID-19 appointment notification that may be sent to an online guest.
 * SetStartAndEndDateLocal sets the appointment window, and SetOnlineGuest from the base may switch
 * on guest mode. Parameters then formats the window with the base culture and adds the client
 * reference only in guest mode.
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
    public class PatientCovid19AppointmentCanceledRequestDataContract : OnlineGuestCommunicationRequestDataContract,
        ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        [DataMember] public DateTime StartDateLocal;
        [DataMember] public DateTime EndDateLocal;

        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientCovid19AppointmentCanceledRequestDataContract()
        {
        }

        public PatientCovid19AppointmentCanceledRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType =>
            PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationCovidCancelled;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.CancelCovid19Appointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Follows the guest flag: 5 after SetOnlineGuest has run, otherwise 4, so that call must
        /// come before this value is read.
        /// </summary>
        public override int Version => IsOnlineGuest ? 5 : 4;

        /// <summary>
        /// If the dates were never set, both are DateTime.MinValue, and that value is what gets
        /// formatted.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Yields five pairs, or six when IsOnlineGuest is true, with AppointmentClientReference
        /// appended last. Union drops equal key-value pairs, which cannot happen here because every
        /// key is distinct. The array is rebuilt on every read.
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
