/*
 * Serializable data for a patient appointment reminder: tenant, dates, assigned user, patient ids,
 * meeting URLs, communication preference and records, appointment type, status, time-slot flag,
 * the patient record itself and a public reference number. It extends DataContractBase, so it also
 * carries that base's members.
 * PatientAppointmentReminderDataContractExtensions.NotificationEntries reads
 * UsePatientEmailForCommunication and AppointmentCommunications from it, but takes the patient as
 * a separate argument rather than from TaskPatient.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class PatientAppointmentReminderDataContract : DataContractBase
    {
        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public Guid? ApplicationUserUniqueId { get; set; }

        [DataMember]
        public long? PatientId { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public string GuestMeetingUrl { get; set; }

        [DataMember]
        public string GuestMeetingTestUrl { get; set; }

        [DataMember]
        public string OrganizerMeetingUrl { get; set; }

        [DataMember]
        public string OrganizerMeetingTestUrl { get; set; }

        /// <summary>
        /// A plain bool, so a reminder deserialized without it reads false.
        /// </summary>
        [DataMember]
        public bool UsePatientEmailForCommunication { get; set; }

        [DataMember]
        public List<AppointmentCommunicationDataContract> AppointmentCommunications { get; set; }

        [DataMember]
        public Guid? AppointmentTypeUniqueId { get; set; }

        [DataMember]
        public AppointmentCommunicationMethod CommunicationMethod { get; set; }

        [DataMember]
        public AppointmentStatus Status { get; set; }

        [DataMember]
        public bool IsTimeSlot { get; set; }

        /// <summary>
        /// Holds a full PatientDataContract alongside the PatientId and PatientUniqueId above;
        /// nothing in this class keeps them in step.
        /// </summary>
        [DataMember]
        public PatientDataContract TaskPatient { get; set; }

        [DataMember]
        public string PublicReferenceNumber { get; set; }
    }
}
