/*
 * Represents the notice sent when a vaccination appointment is moved, carrying both the new and
 * the previous local time ranges. It implements two setter interfaces, one for the new range and
 * one for the old. Both setters should be called before Parameters is read, because both texts are
 * formatted on demand with LanguageCultureInfo. As in the other online-guest requests, the version
 * and the optional AppointmentClientReference parameter depend on IsOnlineGuest.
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
    using CommunicationNotificationMessageType = Infrastructure.DataContract.Enum.CommunicationNotificationMessageType;
    public class PatientVaccinationAppointmentRescheduleRequestDataContract : OnlineGuestCommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute, ICommunicationRequestSetOldStartAndEndDateLocalAttribute
    {
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;

        /// <summary>
        /// This is the appointment's previous local range. It stays at default(DateTime) unless
        /// SetOldStartAndEndDateLocal or a deserializer assigns it.
        /// </summary>
        public DateTime OldStartDateLocal;
        public DateTime OldEndDateLocal;

        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public PatientVaccinationAppointmentRescheduleRequestDataContract() { }
        public PatientVaccinationAppointmentRescheduleRequestDataContract(CommunicationRequestSettings notificationSettings) 
            : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminder;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationChanged;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.RescheduleVaccinationAppointment;

        public override int EscalationLevel => 0;

        public override int Version => IsOnlineGuest ? 5 : 4;

        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        /// <summary>
        /// This applies the same formatting as EventDateTimeText to the old range.
        /// </summary>
        public string OldEventDateTimeText => DateTimeFormatter.ToAppointmentString(OldStartDateLocal, LanguageCultureInfo, OldEndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// This setter is independent of SetStartAndEndDateLocal, so calling only one of them
        /// leaves the other pair at its defaults.
        /// </summary>
        public void SetOldStartAndEndDateLocal(DateTime oldStartDateLocal, DateTime oldEndDateLocal)
        {
            OldStartDateLocal = oldStartDateLocal;
            OldEndDateLocal = oldEndDateLocal;
        }

        /// <summary>
        /// The old range is sent under the key EventDateTimeRangeText and the new one under
        /// EventDateTimeText, so templates must read the old time from the former. Even if both
        /// texts are equal, their keys differ, so Union keeps both. The result has seven pairs for
        /// online guests and six otherwise.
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
                        new KeyValuePair<string,string>("EventDateTimeRangeText", OldEventDateTimeText),
                        new KeyValuePair<string,string>("EventDateTimeText", EventDateTimeText),

                    }.Union(IsOnlineGuest ? new[]
                    {
                        new KeyValuePair<string,string>("AppointmentClientReference", AppointmentClientReference)
                    } : new KeyValuePair<string, string>[0]).ToArray();
            }

        }
    }

}
