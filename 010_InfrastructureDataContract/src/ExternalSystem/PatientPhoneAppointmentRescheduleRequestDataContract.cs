/*
 * Builds the request telling a patient that a phone appointment moved, holding both the new slot
 * and the one it replaced. Callers construct it from settings, then set the new slot with
 * SetStartAndEndDateLocal and the old slot with SetOldStartAndEndDateLocal. Both must be set
 * before Parameters is read, because Parameters formats each slot in the request's culture. The
 * version is fixed at 4, and the output always has six pairs.
 */
#region

using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;

#endregion

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientPhoneAppointmentRescheduleRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute, ICommunicationRequestSetOldStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// New slot, exposed as EventDateTimeText.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;
        /// <summary>
        /// Replaced slot, exposed as OldEventDateTimeText. It stays DateTime.MinValue if
        /// SetOldStartAndEndDateLocal is never called.
        /// </summary>
        public DateTime OldStartDateLocal;
        public DateTime OldEndDateLocal;

        /// <summary>
        /// Serialization only. Code use is flagged as obsolete and bypasses the base constructor
        /// taking settings.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientPhoneAppointmentRescheduleRequestDataContract()
        { }

        public PatientPhoneAppointmentRescheduleRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        { }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_PhoneMeetingChanged;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReschedulePhoneAppointment;

        public override int EscalationLevel => 0;

        public override int Version => 4;

        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// Formats the old slot the same way EventDateTimeText formats the new one.
        /// </summary>
        public string OldEventDateTimeText => DateTimeFormatter.ToAppointmentString(OldStartDateLocal, LanguageCultureInfo, OldEndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Sets only the old slot, so both setters are needed for a complete request.
        /// </summary>
        public void SetOldStartAndEndDateLocal(DateTime oldStartDateLocal, DateTime oldEndDateLocal)
        {
            OldStartDateLocal = oldStartDateLocal;
            OldEndDateLocal = oldEndDateLocal;
        }

        /// <summary>
        /// The old slot is sent under EventDateTimeRangeText before the new slot under
        /// EventDateTimeText. Null names become empty strings.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeRangeText", OldEventDateTimeText),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
        };
    }
}
