/*
 * Builds the request telling a patient that an in-person appointment moved, and carries both the
 * new and the old slot. Callers construct it from settings, then fill the new slot with
 * SetStartAndEndDateLocal and the old one with SetOldStartAndEndDateLocal. Both are needed before
 * Parameters is read, because each slot is formatted there in the request's culture. As with the
 * other in-person requests, online guests get version 5 and a booking reference pair, and others
 * get version 4.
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
    public class PatientInPersonAppointmentRescheduleRequestDataContract : OnlineGuestCommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute, ICommunicationRequestSetOldStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// New slot times, shown as EventDateTimeText.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;
        /// <summary>
        /// Previous slot times, shown as OldEventDateTimeText. Left unset, they stay
        /// DateTime.MinValue and that value is what gets formatted.
        /// </summary>
        public DateTime OldStartDateLocal;
        public DateTime OldEndDateLocal;

        /// <summary>
        /// Serializer-only constructor. Calling it in code is flagged by Obsolete, and the base
        /// constructor taking settings is bypassed.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientInPersonAppointmentRescheduleRequestDataContract()
        { }

        public PatientInPersonAppointmentRescheduleRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        { }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_InPersonMeetingChanged;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.RescheduleInPersonAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Example: a guest request reports 5 and sends seven pairs; a non-guest reports 4 and
        /// sends six.
        /// </summary>
        public override int Version => (IsOnlineGuest ? 5 : 4);

        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// Same formatting as EventDateTimeText, but fed from the old slot fields.
        /// </summary>
        public string OldEventDateTimeText => DateTimeFormatter.ToAppointmentString(OldStartDateLocal, LanguageCultureInfo, OldEndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Records the slot the appointment moved away from. It is independent of
        /// SetStartAndEndDateLocal, so calling one does not fill the other.
        /// </summary>
        public void SetOldStartAndEndDateLocal(DateTime oldStartDateLocal, DateTime oldEndDateLocal)
        {
            OldStartDateLocal = oldStartDateLocal;
            OldEndDateLocal = oldEndDateLocal;
        }

        /// <summary>
        /// The old slot goes under the key EventDateTimeRangeText and the new slot under
        /// EventDateTimeText, in that order. Swapping the two setters' arguments would swap the
        /// texts the patient sees. Null names become empty strings, and the reference pair is added
        /// only for online guests.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeRangeText", OldEventDateTimeText),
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
