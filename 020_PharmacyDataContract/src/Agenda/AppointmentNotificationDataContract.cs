/*
 * Flattens one appointment into a single serializable record: its dates, subject, body and
 * assigned user, plus optional groups of patient, prescription, clinical service, care plan note,
 * vaccination and meeting URL data placed side by side. Each related group is identified by
 * nullable ids, so a record with no patient or prescription leaves those members null.
 * DataContractSerializer writes only members marked DataMember, so every property here crosses the
 * wire except the internal appointment-type id. SnoozeReminderDataContract embeds this record
 * whole.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class AppointmentNotificationDataContract
    {
        /// <summary>
        /// A plain int, so a sender that omits it deserializes as 0.
        /// </summary>
        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public Guid? AppointmentUniqueId { get; set; }

        /// <summary>
        /// Nullable, so a sender may leave the exception ids and date out; IsRecurrenceOccurrence
        /// is a plain bool and falls back to false when unset.
        /// </summary>
        [DataMember]
        public Guid? AppointmentExceptionUniqueId { get; set; }

        [DataMember]
        public Guid? OccurrenceExceptionUniqueId { get; set; }

        [DataMember]
        public DateTime? OccurrenceExceptionDate { get; set; }

        [DataMember]
        public bool IsRecurrenceOccurrence { get; set; }

        /// <summary>
        /// Non-nullable, so an omitted StartDate or EndDate arrives as DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public bool IsFullDay { get; set; }

        [DataMember]
        public Guid? ApplicationUserUniqueId { get; set; }

        [DataMember]
        public string ApplicationUserFullName { get; set; }

        [DataMember]
        public bool IsApplicationUserOffline { get; set; }

        [DataMember]
        public long? PatientId { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        /// <summary>
        /// A raw short rather than an enum, so any number passes deserialization without a range
        /// check, and an omitted value reads 0; PrescriptionStatus and ClinicalServiceStatus follow
        /// the same rule.
        /// </summary>
        [DataMember]
        public short PatientStatus { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public string PatientPhoneNumber { get; set; }

        [DataMember]
        public Guid? HealthProfessionalUniqueId { get; set; }

        [DataMember]
        public long? PrescriptionId { get; set; }

        [DataMember]
        public Guid? PrescriptionUniqueId { get; set; }

        [DataMember]
        public short PrescriptionStatus { get; set; }

        [DataMember]
        public long? PrescriptionRxNumber { get; set; }

        [DataMember]
        public string PrescriptionProductName { get; set; }

        [DataMember]
        public string PrescriptionProductStrength { get; set; }

        [DataMember]
        public string PrescriptionProductForm { get; set; }

        [DataMember]
        public DateTime? PrescriptionWrittenDate { get; set; }

        [DataMember]
        public long? ClinicalServiceId { get; set; }

        [DataMember]
        public Guid? ClinicalServiceUniqueId { get; set; }

        [DataMember]
        public short ClinicalServiceStatus { get; set; }

        [DataMember]
        public long? ClinicalServiceNumber { get; set; }

        /// <summary>
        /// Nullable enums, so a record without a clinical service can leave type and subtype unset
        /// instead of showing the enum's zero member.
        /// </summary>
        [DataMember]
        public ProfessionalServiceType? ClinicalServiceType { get; set; }

        [DataMember]
        public ProfessionalServiceSubtype? ClinicalServiceSubType { get; set; }

        [DataMember]
        public DateTime? ClinicalServiceDate { get; set; }

        [DataMember]
        public Guid? CarePlanNoteUniqueId { get; set; }

        [DataMember]
        public string CarePlanName { get; set; }

        /// <summary>
        /// Unlike the short status fields, the care plan status is a nullable enum and stays null
        /// when absent.
        /// </summary>
        [DataMember]
        public CarePlanStatus? CarePlanStatus { get; set; }

        [DataMember]
        public DateTime? CarePlanNoteCreationDate { get; set; }

        [DataMember]
        public Guid? VaccinationUniqueId { get; set; }

        [DataMember]
        public string VaccinationName { get; set; }

        [DataMember]
        public DateTime? VaccinationCreationDate { get; set; }

        /// <summary>
        /// Guest and organizer each get a main URL and a test URL; all four are plain strings and
        /// may be null.
        /// </summary>
        [DataMember]
        public string GuestMeetingUrl { get; set; }

        [DataMember]
        public string GuestMeetingTestUrl { get; set; }

        [DataMember]
        public string OrganizerMeetingUrl { get; set; }

        [DataMember]
        public string OrganizerMeetingTestUrl { get; set; }

        /// <summary>
        /// Has no DataMember, so DataContractSerializer skips it: the value exists only in the
        /// process that set it and is null after deserialization, while AppointmentType below is
        /// what travels.
        /// </summary>
        public Guid? AppointmentTypeUniqueIdInternal { get; set; }

        [DataMember]
        public AppointmentTypeDataContract AppointmentType { get; set; }

        /// <summary>
        /// A non-nullable enum, so an omitted value becomes the enum's zero member.
        /// </summary>
        [DataMember]
        public AppointmentCommunicationMethod CommunicationMethod { get; set; }
    }
}
