/*
 * Carries the data for a notification that a virtual visit appointment moved. It keeps both the
 * new and the previous local time range plus the guest meeting links. It implements two setter
 * interfaces: one fills the new range and the other the old range. The settings constructor sets
 * neither. Both setters should run before Parameters is read, or the affected text is formatted
 * from DateTime.MinValue. Parameters formats each range separately with the request's culture and
 * sends both alongside store, patient and link values.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientVirtualVisitRescheduledRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute, ICommunicationRequestSetOldStartAndEndDateLocalAttribute
    {
        #region Fields

        /// <summary>
        /// Start and end of the appointment's new time; DateTime.MinValue until
        /// SetStartAndEndDateLocal is called.
        /// </summary>
        public DateTime StartDateLocal;

        public DateTime EndDateLocal;

        /// <summary>
        /// Start and end of the previous time; filled only by SetOldStartAndEndDateLocal and
        /// DateTime.MinValue before that.
        /// </summary>
        public DateTime OldStartDateLocal;

        public DateTime OldEndDateLocal;

        public string AppointmentGuestMeetingUrl;

        public string AppointmentGuestMeetingTestUrl;

        #endregion Fields

        #region Constructors

        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientVirtualVisitRescheduledRequestDataContract()
        {
        }

        public PatientVirtualVisitRescheduledRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        #endregion Constructors

        #region Property

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_VirtualMeetingChanged;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.RescheduleVirtualVisitAppointment;

        public override int EscalationLevel => 0;

        public override int Version => 4;

        /// <summary>
        /// Formats the new range using LanguageCultureInfo on every read.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// Same formatting as EventDateTimeText, but applied to the old range.
        /// </summary>
        public string OldEventDateTimeText => DateTimeFormatter.ToAppointmentString(OldStartDateLocal, LanguageCultureInfo, OldEndDateLocal);

        /// <summary>
        /// Implements the new-range interface member by setting both new fields at once.
        /// </summary>
        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Implements the old-range interface member, independent of the new-range setter, so the
        /// two calls can come in either order.
        /// </summary>
        public void SetOldStartAndEndDateLocal(DateTime oldStartDateLocal, DateTime oldEndDateLocal)
        {
            OldStartDateLocal = oldStartDateLocal;
            OldEndDateLocal = oldEndDateLocal;
        }

        /// <summary>
        /// Rebuilt on each read. The pair named EventDateTimeRangeText carries the old range's text
        /// and EventDateTimeText the new one. Null patient names become empty strings; URLs and
        /// store name pass through unchanged.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeRangeText", OldEventDateTimeText),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText),
            new KeyValuePair<string, string>("AppointmentGuestMeetingUrl", AppointmentGuestMeetingUrl),
            new KeyValuePair<string, string>("AppointmentGuestMeetingTestUrl", AppointmentGuestMeetingTestUrl)
        };

        #endregion Property
    }
}
