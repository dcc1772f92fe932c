/*
 * Builds the influenza-immunization reschedule notice, holding both the new and the previous
 * appointment windows as local times. A caller creates it with settings, then calls
 * SetStartAndEndDateLocal and SetOldStartAndEndDateLocal before reading Parameters. Those setters
 * fill the four date fields, which the two text properties format in the contract's culture.
 * Whether the recipient is an online guest changes both the template version and whether a client
 * reference is sent.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class
        PatientInfluenzaAppointmentRescheduleRequestDataContract : OnlineGuestCommunicationRequestDataContract,
            ICommunicationRequestSetStartAndEndDateLocalAttribute,
            ICommunicationRequestSetOldStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// Local times as supplied, with no conversion here. Until the setters run, all four fields
        /// hold DateTime.MinValue, and that is what the text properties would format.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;
        public DateTime OldStartDateLocal;
        public DateTime OldEndDateLocal;

        /// <summary>
        /// Exists for serializers. The Obsolete mark warns on direct calls.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientInfluenzaAppointmentRescheduleRequestDataContract()
        {
        }

        public PatientInfluenzaAppointmentRescheduleRequestDataContract(CommunicationRequestSettings notificationSettings) : base(
            notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationInfluenzaChanged;

        public override Infrastructure.DataContract.Enum.CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            Infrastructure.DataContract.Enum.CommunicationNotificationMessageType.RescheduleInfluenzaAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Online guests get version 5 and everyone else gets 4, so the version can change if
        /// IsOnlineGuest changes after creation.
        /// </summary>
        public override int Version => IsOnlineGuest ? 5 : 4;

        /// <summary>
        /// Formats the new window from start to end in the contract's culture through
        /// DateTimeFormatter. It is recomputed on each read.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// Same formatting for the previous window. Parameters sends it under the
        /// EventDateTimeRangeText key.
        /// </summary>
        public string OldEventDateTimeText => DateTimeFormatter.ToAppointmentString(OldStartDateLocal, LanguageCultureInfo, OldEndDateLocal);

        /// <summary>
        /// Sets both ends of the new window together. Nothing checks that the end falls after the
        /// start.
        /// </summary>
        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Sets both ends of the previous window; like the other setter, it applies no ordering
        /// check.
        /// </summary>
        public void SetOldStartAndEndDateLocal(DateTime oldStartDateLocal, DateTime oldEndDateLocal)
        {
            OldStartDateLocal = oldStartDateLocal;
            OldEndDateLocal = oldEndDateLocal;
        }

        /// <summary>
        /// Starts with six fixed pairs and appends AppointmentClientReference only for online
        /// guests, so the array has 7 entries for a guest and 6 otherwise. Union also drops exact
        /// duplicate pairs, but the keys here are all distinct, so no entry is lost and the order
        /// is kept.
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
                }.Union(IsOnlineGuest
                        ? new[] { new KeyValuePair<string, string>("AppointmentClientReference", AppointmentClientReference), }
                        : new KeyValuePair<string, string>[0]
                )
                .ToArray();
    }
}
