/*
 * Carries one agenda appointment. It holds the time span, recurrence and status, the assigned
 * user, the linked patient, health professional, prescription, clinical service, care plan and
 * vaccination, the communication targets, online booking and meeting data, and audit fields. Most
 * members are serialized; AppointmentTypeUniqueIdInternal and AllowedAppointmentTypesInternal are
 * not, so they exist only in memory. Clone builds a new instance member by member: it deep-copies
 * the nested contracts and the communication entries but shares two lists. The extension methods
 * in AppointmentDataContractExtensions read the communication, type and patient members to derive
 * notification data.
 */
namespace Pharmacy.DataContract.Agenda
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;

    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Patient.Enum;

    [DataContract]
    public class AppointmentDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Nothing in this class orders StartDate before EndDate or interprets RecurrencePattern,
        /// IsFullDay or TimeMarker; all of them are stored exactly as given.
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
        public string RecurrencePattern { get; set; }

        [DataMember]
        public bool IsFullDay { get; set; }

        [DataMember]
        public TimeMarkerValues TimeMarker { get; set; }

        [DataMember]
        public ColorCategory Category { get; set; }

        /// <summary>
        /// ApplicationUserUniqueId is optional, and ApplicationUserFullName is a separate string;
        /// nothing here keeps the two consistent.
        /// </summary>
        [DataMember]
        public Guid? ApplicationUserUniqueId { get; set; }

        [DataMember]
        public string ApplicationUserFullName { get; set; }

        [DataMember]
        public AppointmentStatus Status { get; set; }

        /// <summary>
        /// Clone copies this list reference, so the copy and the original share one list and the
        /// same exception objects.
        /// </summary>
        [DataMember]
        public List<OccurrenceExceptionDataContract> OccurrenceExceptions { get; set; }

        /// <summary>
        /// PatientId, PatientUniqueId and Patient are independent members; setting one does not
        /// fill in the others.
        /// </summary>
        [DataMember]
        public long? PatientId { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        /// <summary>
        /// Clone gives the copy its own Patient through Patient.Clone(). UpdatePatientName reads
        /// this object's full name into PatientName.
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public Guid? HealthProfessionalUniqueId { get; set; }

        [DataMember]
        public string HealthProfessionalFirstName { get; set; }

        [DataMember]
        public string HealthProfessionalLastName { get; set; }

        [DataMember]
        public string HealthProfessionalPhoneNumber { get; set; }

        [DataMember]
        public string HealthProfessionalLicence { get; set; }

        /// <summary>
        /// Clone copies this by plain assignment, unlike Patient, ClinicalServiceTitle, Vaccination
        /// and AppointmentType.
        /// </summary>
        [DataMember]
        public ProfessionalTypeDataContract HealthProfessionalType { get; set; }

        [DataMember]
        public long? PrescriptionId { get; set; }

        [DataMember]
        public Guid? PrescriptionUniqueId { get; set; }

        /// <summary>
        /// PrescriptionStatus and ClinicalServiceStatus are non-nullable shorts, so they read 0
        /// when no prescription or clinical service is linked and nothing has set them.
        /// </summary>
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
        /// Clone makes its own copy of this string contract when one is present; otherwise the
        /// copy's value stays null.
        /// </summary>
        [DataMember]
        public StringDataContract ClinicalServiceTitle { get; set; }

        [DataMember]
        public DateTime? ClinicalServiceDate { get; set; }

        /// <summary>
        /// Reminder is an optional time, whereas AppointmentReminderStatus is non-nullable and
        /// starts at the enum's default value.
        /// </summary>
        [DataMember]
        public DateTime? Reminder { get; set; }

        [DataMember]
        public AppointmentReminderStatus AppointmentReminderStatus { get; set; }

        /// <summary>
        /// Care plan members are flat values; CarePlanStatus is nullable, so null means no status
        /// was set.
        /// </summary>
        [DataMember]
        public Guid? CarePlanNoteUniqueId { get; set; }

        [DataMember]
        public string CarePlanName { get; set; }

        [DataMember]
        public CarePlanStatus? CarePlanStatus { get; set; }

        [DataMember]
        public DateTime? CarePlanNoteCreationDate { get; set; }

        [DataMember]
        public Guid? VaccinationUniqueId { get; set; }

        [DataMember]
        public string VaccinationName { get; set; }

        /// <summary>
        /// Clone deep-copies the vaccination when present, the same way it copies Patient and
        /// ClinicalServiceTitle.
        /// </summary>
        [DataMember]
        public VaccinationDataContract Vaccination { get; set; }

        /// <summary>
        /// When true and the patient has an email, NotificationEntries adds the patient's
        /// qualifying email entries before the per-appointment targets.
        /// </summary>
        [DataMember]
        public bool UsePatientEmailForCommunication { get; set; }

        /// <summary>
        /// NotificationEntries reads these per-appointment targets. Clone builds a new list of
        /// cloned entries, so the copy can be edited without touching the original.
        /// </summary>
        [DataMember]
        public List<AppointmentCommunicationDataContract> AppointmentCommunications { get; set; }

        /// <summary>
        /// The creation audit fields are non-nullable, while the modification fields are nullable
        /// and stay null until set.
        /// </summary>
        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public string CreationUserFullName { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public string ModificationUserFullName { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so the serializer ignores this value and it survives only
        /// in memory and through Clone.
        /// </summary>
        public Guid? AppointmentTypeUniqueIdInternal { get; set; }
        
        /// <summary>
        /// Clone copies this with an explicit cast, which throws if AppointmentType.Clone() returns
        /// another type; the other nested members use as and would become null instead.
        /// </summary>
        [DataMember]
        public AppointmentTypeDataContract AppointmentType { get; set; }

        /// <summary>
        /// GetCommunicationNotificationMessageType combines this with AppointmentType to choose the
        /// notification message type.
        /// </summary>
        [DataMember]
        public AppointmentCommunicationMethod CommunicationMethod { get; set; }

        /// <summary>
        /// IsTimeSlot and IsOnline default to false when unset.
        /// </summary>
        [DataMember]
        public bool IsTimeSlot { get; set; }

        [DataMember]
        public bool IsOnline { get; set; }

        /// <summary>
        /// Unserialized like AppointmentTypeUniqueIdInternal, so it is kept only in memory and by
        /// Clone.
        /// </summary>
        public string AllowedAppointmentTypesInternal { get; set; }

        /// <summary>
        /// Clone shares this list with the original instead of copying it.
        /// </summary>
        [DataMember]
        public List<AppointmentTypeCommunicationMethodDataContract> AllowedAppointmentTypeCommunicationMethods { get; set; }

        /// <summary>
        /// Stored unformatted; FormatPublicReferenceNumber turns an eight-character value such as
        /// 12345678 into 123-45-678.
        /// </summary>
        [DataMember]
        public string PublicReferenceNumber { get; set; }

        [DataMember]
        public string OnlinePatientNote { get; set; }

        [DataMember]
        public DateTime? ReservationDate { get; set; }

        /// <summary>
        /// Not derived automatically; UpdatePatientName refreshes it from Patient, and only when
        /// Patient is set.
        /// </summary>
        [DataMember]
        public string PatientName { get; set; }

        [DataMember]
        public string GuestMeetingUrl { get; set; }

        [DataMember]
        public string GuestMeetingTestUrl { get; set; }
        
        [DataMember]
        public string OrganizerMeetingUrl { get; set; }
        
        [DataMember]
        public string OrganizerMeetingTestUrl { get; set; }

        [DataMember]
        public string ContactPhoneNumber { get; set; }

        [DataMember]
        public Guid? PatientLinkGuid { get; set; }

        [DataMember]
        public Guid? RemoteUserAccountGuid { get; set; }

        /// <summary>
        /// Any property added to this class must also be listed here, or copies will lose it.
        /// Nested contracts are cloned; values, strings, HealthProfessionalType and the two lists
        /// noted above are assigned directly.
        /// </summary>
        public object Clone()
        {
            return new AppointmentDataContract
                       {
                           Id = this.Id,
                           UniqueId = this.UniqueId,
                           StartDate = this.StartDate,
                           EndDate = this.EndDate,
                           Subject = this.Subject,
                           Body = this.Body,
                           RecurrencePattern = this.RecurrencePattern,
                           IsFullDay = this.IsFullDay,
                           TimeMarker = this.TimeMarker,
                           Category = this.Category,
                           ApplicationUserUniqueId = this.ApplicationUserUniqueId,
                           ApplicationUserFullName = this.ApplicationUserFullName,
                           Status = this.Status,
                           OccurrenceExceptions = this.OccurrenceExceptions,
                           PatientId = this.PatientId,
                           PatientUniqueId = this.PatientUniqueId,
                           Patient = this.Patient != null ? this.Patient.Clone() as PatientDataContract : null,
                           HealthProfessionalUniqueId = this.HealthProfessionalUniqueId,
                           HealthProfessionalFirstName = this.HealthProfessionalFirstName,
                           HealthProfessionalLastName = this.HealthProfessionalLastName,
                           HealthProfessionalPhoneNumber = this.HealthProfessionalPhoneNumber,
                           HealthProfessionalLicence = this.HealthProfessionalLicence,
                           HealthProfessionalType = this.HealthProfessionalType,
                           PrescriptionId = this.PrescriptionId,
                           PrescriptionUniqueId = this.PrescriptionUniqueId,
                           PrescriptionStatus = this.PrescriptionStatus,
                           PrescriptionRxNumber = this.PrescriptionRxNumber,
                           PrescriptionProductName = this.PrescriptionProductName,
                           PrescriptionProductStrength = this.PrescriptionProductStrength,
                           PrescriptionProductForm = this.PrescriptionProductForm,
                           PrescriptionWrittenDate = this.PrescriptionWrittenDate,
                           ClinicalServiceId = this.ClinicalServiceId,
                           ClinicalServiceUniqueId = this.ClinicalServiceUniqueId,
                           ClinicalServiceStatus = this.ClinicalServiceStatus,
                           ClinicalServiceNumber = this.ClinicalServiceNumber,
                           ClinicalServiceTitle = this.ClinicalServiceTitle != null ? this.ClinicalServiceTitle.Clone() as StringDataContract : null,
                           ClinicalServiceDate = this.ClinicalServiceDate,
                           Reminder = this.Reminder,
                           AppointmentReminderStatus = this.AppointmentReminderStatus,
                           CarePlanNoteUniqueId = this.CarePlanNoteUniqueId,
                           CarePlanName = this.CarePlanName,
                           CarePlanStatus = this.CarePlanStatus,
                           CarePlanNoteCreationDate = this.CarePlanNoteCreationDate,
                           VaccinationUniqueId = this.VaccinationUniqueId,
                           VaccinationName = this.VaccinationName,
                           Vaccination = this.Vaccination != null ? this.Vaccination.Clone() as VaccinationDataContract : null,
                           UsePatientEmailForCommunication = this.UsePatientEmailForCommunication,
                           AppointmentCommunications =
                               this.AppointmentCommunications != null
                                   ? this.AppointmentCommunications.Select(ac => ac.Clone() as AppointmentCommunicationDataContract).ToList()
                                   : null,
                           CreationUserUniqueId = this.CreationUserUniqueId,
                           CreationUserFullName = this.CreationUserFullName,
                           CreationDate = this.CreationDate,
                           ModificationUserUniqueId = this.ModificationUserUniqueId,
                           ModificationUserFullName = this.ModificationUserFullName,
                           ModificationDate = this.ModificationDate,
                           AppointmentTypeUniqueIdInternal = this.AppointmentTypeUniqueIdInternal,
                           AppointmentType = this.AppointmentType != null ? (AppointmentTypeDataContract)this.AppointmentType.Clone() : null,
                           CommunicationMethod = this.CommunicationMethod,
                           IsTimeSlot = this.IsTimeSlot,
                           IsOnline = this.IsOnline,
                           AllowedAppointmentTypesInternal = this.AllowedAppointmentTypesInternal,
                           AllowedAppointmentTypeCommunicationMethods = this.AllowedAppointmentTypeCommunicationMethods,
                           PublicReferenceNumber = this.PublicReferenceNumber,
                           OnlinePatientNote = this.OnlinePatientNote,
                           ReservationDate = this.ReservationDate,
                           PatientName = this.PatientName,
                           GuestMeetingUrl = this.GuestMeetingUrl,
                           GuestMeetingTestUrl = this.GuestMeetingTestUrl,
                           OrganizerMeetingUrl = this.OrganizerMeetingUrl,
                           OrganizerMeetingTestUrl = this.OrganizerMeetingTestUrl,
                           ContactPhoneNumber = this.ContactPhoneNumber,
                           PatientLinkGuid = this.PatientLinkGuid,
                           RemoteUserAccountGuid = this.RemoteUserAccountGuid
                       };
        }
    }
}
