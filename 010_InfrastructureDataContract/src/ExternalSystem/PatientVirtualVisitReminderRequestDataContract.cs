/*
 * Carries the data for a reminder about an upcoming virtual visit. It holds the visit's local
 * start and end times plus the guest meeting link and test link. Construction with settings fills
 * only the inherited part. The caller sets the times through the interface method
 * SetStartAndEndDateLocal before Parameters is read. Parameters combines store, patient, formatted
 * time range and both links into name/value pairs.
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
    public class PatientVirtualVisitReminderRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        #region Fields

        /// <summary>
        /// Both date fields default to DateTime.MinValue after construction, because neither
        /// constructor sets them.
        /// </summary>
        public DateTime StartDateLocal;

        public DateTime EndDateLocal;

        /// <summary>
        /// Not set by any constructor here; the caller assigns it directly, and it is null until
        /// then.
        /// </summary>
        public string AppointmentGuestMeetingUrl;

        public string AppointmentGuestMeetingTestUrl;

        #endregion Fields

        #region Constructors

        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientVirtualVisitReminderRequestDataContract()
        {
        }

        public PatientVirtualVisitReminderRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        #endregion Constructors

        #region Property

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_VirtualMeetingReminder;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReminderVirtualVisitAppointment;

        public override int EscalationLevel => 0;

        public override int Version => 4;

        /// <summary>
        /// Joins start and end into one appointment string for the request's culture; evaluated
        /// lazily on each access.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// Interface implementation that overwrites start and end in one call. Calling it again
        /// simply replaces the earlier range.
        /// </summary>
        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// A fresh array per read. The two meeting URLs and StoreName are copied unchecked, while
        /// null patient names are turned into empty strings.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText),
            new KeyValuePair<string, string>("AppointmentGuestMeetingUrl", AppointmentGuestMeetingUrl),
            new KeyValuePair<string, string>("AppointmentGuestMeetingTestUrl", AppointmentGuestMeetingTestUrl)
        };

        #endregion Property
    }
}
