/*
 * Carries the data for a notification that a virtual visit appointment was created, including the
 * visit's local start and end times and the guest meeting links. The settings constructor fills
 * only the base-class part. The times arrive later through SetStartAndEndDateLocal, which the
 * interface exposes to callers that do not know the concrete type. Parameters reads the fields on
 * demand, so they must be set before it is read; otherwise the text is built from DateTime's
 * default value.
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
    public class PatientVirtualVisitAppointmentRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        #region Fields

        /// <summary>
        /// Stays at default(DateTime), which is DateTime.MinValue, until SetStartAndEndDateLocal
        /// runs; the same holds for EndDateLocal.
        /// </summary>
        public DateTime StartDateLocal;

        public DateTime EndDateLocal;

        /// <summary>
        /// Passed into Parameters as is, so a null link here becomes a null value in the pairs.
        /// </summary>
        public string AppointmentGuestMeetingUrl;

        public string AppointmentGuestMeetingTestUrl;

        #endregion Fields

        #region Constructors

        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientVirtualVisitAppointmentRequestDataContract()
        {
        }

        public PatientVirtualVisitAppointmentRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        #endregion Constructors

        #region Property

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_VirtualMeetingCreated;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.VirtualVisitAppointment;

        public override int EscalationLevel => 0;

        public override int Version => 4;

        /// <summary>
        /// Formats start and end together using the request's culture, so the same two times can
        /// read differently in each language.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// Implements the interface member and replaces both ends of the range in one call.
        /// </summary>
        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Built anew on each read, in the order shown. Only the patient names are null-guarded;
        /// the store name and the meeting URLs pass through as they are.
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
