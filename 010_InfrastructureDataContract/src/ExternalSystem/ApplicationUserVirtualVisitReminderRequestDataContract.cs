/*
 * Builds the template parameters for a reminder sent to an application user about a virtual visit,
 * on top of the shared communication request base. The caller constructs it from
 * CommunicationRequestSettings, fills in the two meeting URLs and calls SetStartAndEndDateLocal
 * before reading Parameters. That order matters because EventDateTimeText is formatted from those
 * fields when it is read. The message type, subtype, variation, escalation level and version are
 * fixed overrides that select the template.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class ApplicationUserVirtualVisitReminderRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestSetStartAndEndDateLocalAttribute
    {
        /// <summary>
        /// These are the local start and end of the visit. Until SetStartAndEndDateLocal or a
        /// deserializer sets them, they hold default(DateTime), and that value is what would be
        /// formatted.
        /// </summary>
        public DateTime StartDateLocal;
        public DateTime EndDateLocal;
        public string AppointmentOrganizerMeetingUrl;
        public string AppointmentOrganizerMeetingTestUrl;

        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public ApplicationUserVirtualVisitReminderRequestDataContract() { }

        public ApplicationUserVirtualVisitReminderRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.None;
        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AppointmentReminderForPharmacist;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AppointmentReminderForPharmacist_VirtualMeetingReminder;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReminderVirtualVisitAppointment;

        public override int EscalationLevel => 0;

        public override int Version => 4;

        /// <summary>
        /// This is recomputed on every read, so a change to the dates or to LanguageCultureInfo
        /// shows up in the next Parameters call.
        /// </summary>
        public string EventDateTimeText => DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

        public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
        {
            StartDateLocal = startDateLocal;
            EndDateLocal = endDateLocal;
        }

        /// <summary>
        /// Each get returns a new array of seven pairs. A null first or last name becomes an empty
        /// string. StoreName and both URLs are passed as they are, so a null URL yields a pair with
        /// a null value.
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
                    new KeyValuePair<string,string>("AppointmentOrganizerMeetingUrl", AppointmentOrganizerMeetingUrl),
                    new KeyValuePair<string,string>("AppointmentOrganizerMeetingTestUrl", AppointmentOrganizerMeetingTestUrl)
                };
            }
        }
    }

}
