/*
 * Builds the values for the message telling a patient that an influenza immunization appointment
 * was cancelled. After construction with CommunicationRequestSettings, SetStartAndEndDateLocal
 * stores the appointment window. EventDateTimeText formats that window in LanguageCultureInfo
 * whenever Parameters is read. IsOnlineGuest, inherited from
 * OnlineGuestCommunicationRequestDataContract, drives both Version and whether an
 * AppointmentClientReference entry is appended, so the version number and the parameter set change
 * together.
 */
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientInfluenzaAppointmentCanceledRequestDataContract : OnlineGuestCommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        #region Constructor

        /// <summary>
        /// Obsolete this constructor.  This constructor is available for serialization, but should not be used in code.
        /// The base constructor is needed to force any derived constructors to at least provide WebClientId from any call
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientInfluenzaAppointmentCanceledRequestDataContract() { }

        public PatientInfluenzaAppointmentCanceledRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings) { }

        #endregion

        #region Service Parameters

        /// <summary>
        /// Holds default(DateTime), 0001-01-01, until SetStartAndEndDateLocal runs, and Parameters
        /// would format that default as well.
        /// </summary>
        public DateTime StartDateLocal;

        public DateTime EndDateLocal;

        /// <summary>
        /// Recomputed on every read from both dates and LanguageCultureInfo through
        /// DateTimeFormatter.ToAppointmentString, so later changes to the dates show up
        /// immediately.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// The same AppointmentReminder type is used by the reminder and created requests; only the
        /// subtype and notification type identify this one as the cancellation.
        /// </summary>
        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationInfluenzaCancelled;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.CancelInfluenzaAppointment;

        public override int EscalationLevel => 0; // default to Channel 0 for PL

        /// <summary>
        /// Online guests get 5 and everyone else gets 4, matching whether Parameters carries
        /// AppointmentClientReference. Keep the two in step when changing either.
        /// </summary>
        public override int Version
        {
            get
            {
                // Version 5: with client reference GUID - 5616bcbb-0717-4298-a629-40640152d936
                // Version 4: - b5397fc4-28f4-4688-a34b-da4a185c2fa8

                if (this.IsOnlineGuest)
                {
                    return 5;
                }
                else
                {
                    return 4;
                }
            }
        }

        /// <summary>
        /// Starts with five fixed entries and appends AppointmentClientReference only for online
        /// guests, giving six entries in that case and five otherwise. Union keeps the first
        /// sequence's order and drops an appended pair only when an identical key and value is
        /// already present, which cannot happen here because no base key matches. ToArray produces
        /// a new array on each read.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                // DE9355 (23/03/21) Added - Online Guest Scheduling
                return new[] {
                    new KeyValuePair<string, string>("StoreName", StoreName), 
                    new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)), 
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty), 
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty), 
                    new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText) 
                    }.Union(IsOnlineGuest ? new[] { new KeyValuePair<string, string>("AppointmentClientReference", AppointmentClientReference) } : new KeyValuePair<string, string>[0] ).ToArray();
            }
        }

        #endregion

        #region Interface Impl

        /// <summary>
        /// Stores both dates as given, with no check that the end comes after the start.
        /// </summary>
        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        #endregion
    }
}
