/*
 * Carries the data for a notification that a virtual visit appointment was cancelled, with the
 * cancelled visit's local start and end times. The settings constructor fills only the base-class
 * part. The times are supplied afterwards through SetStartAndEndDateLocal, the member required by
 * the interface. Parameters then formats them with the request's culture. Unlike the created and
 * reminder requests, it sends no meeting links.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.ExternalSystem;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientVirtualVisitCanceledRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        #region Fields

        /// <summary>
        /// Holds DateTime.MinValue until SetStartAndEndDateLocal is called, as does EndDateLocal.
        /// Reading Parameters first would format that default.
        /// </summary>
        public DateTime StartDateLocal;

        public DateTime EndDateLocal;
        #endregion Fields

        #region Constructors

        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientVirtualVisitCanceledRequestDataContract()
        {
        }

        public PatientVirtualVisitCanceledRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        #endregion Constructors

        #region Property

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_VirtualMeetingCancelled;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.CancelVirtualVisitAppointment;

        public override int EscalationLevel => 0;

        public override int Version => 4;

        /// <summary>
        /// Computed on each read from the current fields and LanguageCultureInfo, so setting the
        /// dates later still changes the result.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// Sets both fields together; this is the only method here that fills the range.
        /// </summary>
        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Five pairs, rebuilt on every read. Missing names become empty strings; a null StoreName
        /// is passed on as null.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
        };

        #endregion Property
    }
}
