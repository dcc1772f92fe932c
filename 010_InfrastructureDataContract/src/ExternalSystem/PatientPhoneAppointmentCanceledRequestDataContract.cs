/*
 * Builds the request for a message that a phone appointment was cancelled, with fixed message
 * type, subtype, communication type, escalation level zero and version 4. Callers construct it
 * from settings and set the slot's local start and end through SetStartAndEndDateLocal. Then they
 * read Parameters, which formats that slot in the request's culture alongside store and patient
 * details. Unlike the in-person requests it has no online-guest branch, so the parameter set never
 * changes shape.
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
    public class PatientPhoneAppointmentCanceledRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// Local slot times used by EventDateTimeText. They default to DateTime.MinValue when the
        /// setter is not called.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;

        /// <summary>
        /// For serializers only. Code that calls it gets an Obsolete warning, and the
        /// settings-taking base constructor does not run.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientPhoneAppointmentCanceledRequestDataContract()
        { }

        public PatientPhoneAppointmentCanceledRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        { }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_PhoneMeetingCancelled;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.CancelPhoneAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// A fixed version, since this request has no guest-dependent parameters.
        /// </summary>
        public override int Version => 4;

        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Always exactly five pairs, rebuilt on each read. Null first or last names are sent as
        /// empty strings.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
        };
    }
}
