/*
 * Represents the notice sent when a vaccination appointment is created. It uses the
 * AppointmentReminder type, the ImmunizationCreated subtype and the VaccinationAppointment
 * notification type. The caller sets the local appointment times through SetStartAndEndDateLocal,
 * then reads Parameters. Parameters formats those times with LanguageCultureInfo and adds the
 * client reference for online guests.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientVaccinationAppointmentRequestDataContract : OnlineGuestCommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// These are the local bounds of the new appointment; they stay at default(DateTime) if the
        /// setter is never called.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;

        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public PatientVaccinationAppointmentRequestDataContract() { }
        public PatientVaccinationAppointmentRequestDataContract(CommunicationRequestSettings notificationSettings) 
            : base(notificationSettings)
            
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationCreated;
        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.VaccinationAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// For example, an online guest gets version 5 and six parameters, while any other patient
        /// gets version 4 and five parameters.
        /// </summary>
        public override int Version => IsOnlineGuest ? 5 : 4;

        /// <summary>
        /// This is evaluated each time it is read, not stored.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// The array is rebuilt on every get. Because all keys differ, the Union with the
        /// one-element or empty array keeps the five base pairs in order and appends the reference
        /// last.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new[]
                    {
                        new KeyValuePair<string,string>("StoreName", StoreName),
                        new KeyValuePair<string,string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
                        new KeyValuePair<string,string>("PatFirstName", FirstName ?? string.Empty),
                        new KeyValuePair<string,string>("PatLastName", LastName ?? string.Empty),
                        new KeyValuePair<string,string>("EventDateTimeText", EventDateTimeText),

                    }.Union(IsOnlineGuest ? new[]
                    {
                        new KeyValuePair<string,string>("AppointmentClientReference", AppointmentClientReference)
                    } : new KeyValuePair<string, string>[0]).ToArray();
            }

        }
    }
}
