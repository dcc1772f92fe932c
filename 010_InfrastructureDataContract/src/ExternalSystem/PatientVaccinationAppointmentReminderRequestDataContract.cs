/*
 * Represents the vaccination appointment reminder sent to a patient. It extends the online-guest
 * communication request, so the template version and parameters depend on IsOnlineGuest. The
 * appointment's local start and end are set through SetStartAndEndDateLocal. They must be in place
 * before Parameters is read, since EventDateTimeText formats them on demand with
 * LanguageCultureInfo.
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

    public class PatientVaccinationAppointmentReminderRequestDataContract : OnlineGuestCommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// These hold default(DateTime) until set, and formatting that value is what Parameters
        /// would then send.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;

        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public PatientVaccinationAppointmentReminderRequestDataContract() { }

        public PatientVaccinationAppointmentReminderRequestDataContract(CommunicationRequestSettings notificationSettings) 
            : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationReminder;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReminderVaccinationAppointment;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Online guests use version 5 and everyone else version 4. The same flag adds
        /// AppointmentClientReference to Parameters.
        /// </summary>
        public override int Version => IsOnlineGuest ? 5 : 4;

        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);
        
        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// This starts from five pairs and appends AppointmentClientReference only for online
        /// guests, giving six pairs when IsOnlineGuest is true and five otherwise. Union drops
        /// pairs that are equal in both key and value, but every key here differs, so nothing is
        /// removed. Null names become empty strings.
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
