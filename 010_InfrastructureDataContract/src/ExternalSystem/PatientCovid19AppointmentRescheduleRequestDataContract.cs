/*
 * Describes a notification that a COVID-19 appointment was rescheduled, holding both the new and
 * the previous local time windows, with optional online-guest handling from the base. The caller
 * sets the new window with SetStartAndEndDateLocal and the old one with
 * SetOldStartAndEndDateLocal, and may call SetOnlineGuest. Parameters formats both windows with
 * the base culture and adds the client reference for guests.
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
    public class PatientCovid19AppointmentRescheduleRequestDataContract : OnlineGuestCommunicationRequestDataContract,
        ICommunicationRequestSetStartAndEndDateLocalAttribute,
        ICommunicationRequestSetOldStartAndEndDateLocalAttribute
    {
        [DataMember] public DateTime StartDateLocal;
        [DataMember] public DateTime EndDateLocal;
        /// <summary>
        /// The previous appointment window; it stays DateTime.MinValue unless
        /// SetOldStartAndEndDateLocal is called.
        /// </summary>
        [DataMember] public DateTime OldStartDateLocal;
        [DataMember] public DateTime OldEndDateLocal;

        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientCovid19AppointmentRescheduleRequestDataContract()
        {
        }

        public PatientCovid19AppointmentRescheduleRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType =>
            PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationCovidChanged;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.RescheduleCovid19Appointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Reports 5 when SetOnlineGuest has already run and 4 otherwise, so that call must come
        /// first.
        /// </summary>
        public override int Version => IsOnlineGuest ? 5 : 4;

        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// Formats the old window the same way as EventDateTimeText formats the new one.
        /// </summary>
        public string OldEventDateTimeText =>
            DateTimeFormatter.ToAppointmentString(OldStartDateLocal, LanguageCultureInfo, OldEndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Independent of SetStartAndEndDateLocal; either may be called first, but both must run
        /// before Parameters is read for both windows to show real times.
        /// </summary>
        public void SetOldStartAndEndDateLocal(DateTime oldStartDateLocal, DateTime oldEndDateLocal)
        {
            OldStartDateLocal = oldStartDateLocal;
            OldEndDateLocal = oldEndDateLocal;
        }

        /// <summary>
        /// Six fixed entries, where EventDateTimeRangeText carries the old window and
        /// EventDateTimeText the new one, plus AppointmentClientReference as a seventh entry for
        /// guests. Union removes nothing here because every key is unique, and the array is rebuilt
        /// on each read.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new KeyValuePair<string, string>[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName), new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeRangeText", OldEventDateTimeText),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
        }.Union(IsOnlineGuest
            ? new[] { new KeyValuePair<string, string>("AppointmentClientReference", AppointmentClientReference) }
            : Array.Empty<KeyValuePair<string, string>>()).ToArray();
    }
}
