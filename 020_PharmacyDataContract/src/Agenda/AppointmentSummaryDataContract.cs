/*
 * Summarizes an appointment as a serializable record: dates, subject, recurrence text, status,
 * links to care plan notes and vaccinations, occurrence exceptions, time-slot and online-booking
 * details, meeting URLs and audit stamps. Clone creates a fresh instance and fills it through
 * CopyFrom, which copies member by member, including Id and UniqueId inherited from
 * DataContractBase. The allowed appointment types travel as one string and become objects only
 * when AllowedAppointmentTypes is read. OccurrenceExceptionSummaryDataContract holds an instance
 * of this type, so exceptions and appointments nest inside each other.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class AppointmentSummaryDataContract : DataContractBase, ICloneable
    {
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

        [DataMember]
        public bool HasPatientLink { get; set; }

        [DataMember]
        public Guid? ApplicationUserUniqueId { get; set; }

        [DataMember]
        public AppointmentStatus Status { get; set; }

        [DataMember]
        public Guid? CarePlanNoteUniqueId { get; set; }

        [DataMember]
        public Guid? VaccinationUniqueId { get; set; }

        /// <summary>
        /// May be null; CopyFrom keeps a null array as null.
        /// </summary>
        [DataMember]
        public OccurrenceExceptionSummaryDataContract[] Exceptions { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
        public Guid? AppointmentTypeUniqueId { get; set; }

        [DataMember]
        public AppointmentTypeDataContract AppointmentType { get; set; }

        [DataMember]
        public AppointmentCommunicationMethod CommunicationMethod { get; set; }

        [DataMember]
        public bool IsTimeSlot { get; set; }

        [DataMember]
        public bool IsOnline { get; set; }

        /// <summary>
        /// The raw serialized form of the allowed appointment types, and the only one of the pair
        /// sent over the wire, since AllowedAppointmentTypes has no DataMember.
        /// </summary>
        [DataMember]
        public string AllowedAppointmentTypesValue { get; set; }

        /// <summary>
        /// Has no setter and no backing field: each get calls Deserialize on
        /// AllowedAppointmentTypesValue, so changing the allowed types means rewriting that string.
        /// </summary>
        public List<AllowedAppointmentTypeDataContract> AllowedAppointmentTypes
        {
            get
            {
                return AllowedAppointmentTypeDataContractExtensions.Deserialize(AllowedAppointmentTypesValue);
            }
        }

        [DataMember]
        public string PublicReferenceNumber { get; set; }

        [DataMember]
        public string OnlinePatientNote { get; set; }

        [DataMember]
        public DateTime? ReservationDate { get; set; }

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
        public AppointmentReminderStatus AppointmentReminderStatus { get; set; }

        [DataMember]
        public Guid? RemoteUserAccountGuid { get; set; }

        /// <summary>
        /// Returns the copy typed as object to satisfy ICloneable; all values come from CopyFrom,
        /// so any member missing there is left at its default in clones.
        /// </summary>
        public object Clone()
        {
            var result = new AppointmentSummaryDataContract();
            result.CopyFrom(this);

            return result;
        }

        /// <summary>
        /// Overwrites every member with the value from appointmentSummary, which must not be null
        /// because its members are read without a check. A member added to this class needs a line
        /// here, or Clone silently drops it.
        /// </summary>
        public void CopyFrom(AppointmentSummaryDataContract appointmentSummary)
        {
            Id = appointmentSummary.Id;
            UniqueId = appointmentSummary.UniqueId;
            StartDate = appointmentSummary.StartDate;
            EndDate = appointmentSummary.EndDate;
            Subject = appointmentSummary.Subject;
            Body = appointmentSummary.Body;
            RecurrencePattern = appointmentSummary.RecurrencePattern;
            IsFullDay = appointmentSummary.IsFullDay;
            TimeMarker = appointmentSummary.TimeMarker;
            Category = appointmentSummary.Category;
            HasPatientLink = appointmentSummary.HasPatientLink;
            ApplicationUserUniqueId = appointmentSummary.ApplicationUserUniqueId;
            Status = appointmentSummary.Status;
            CarePlanNoteUniqueId = appointmentSummary.CarePlanNoteUniqueId;
            VaccinationUniqueId = appointmentSummary.VaccinationUniqueId;
            // Array.Clone makes a new array but a shallow one: the copy and the source share the
            // same exception objects, so editing an exception through one is seen through the
            // other.
            Exceptions = appointmentSummary.Exceptions != null ? (OccurrenceExceptionSummaryDataContract[])appointmentSummary.Exceptions.Clone() : null;
            CreationUserUniqueId = appointmentSummary.CreationUserUniqueId;
            CreationDate = appointmentSummary.CreationDate;
            ModificationUserUniqueId = appointmentSummary.ModificationUserUniqueId;
            ModificationDate = appointmentSummary.ModificationDate;
            AppointmentTypeUniqueId = appointmentSummary.AppointmentTypeUniqueId;
            // Copied through the type's own Clone rather than by plain reference assignment; null
            // stays null.
            AppointmentType = appointmentSummary.AppointmentType != null ? (AppointmentTypeDataContract)appointmentSummary.AppointmentType.Clone() : null;
            CommunicationMethod = appointmentSummary.CommunicationMethod;
            IsTimeSlot = appointmentSummary.IsTimeSlot;
            IsOnline = appointmentSummary.IsOnline;
            // Only the raw string is copied; AllowedAppointmentTypes keeps no state of its own and
            // follows it.
            AllowedAppointmentTypesValue = appointmentSummary.AllowedAppointmentTypesValue;
            PublicReferenceNumber = appointmentSummary.PublicReferenceNumber;
            OnlinePatientNote = appointmentSummary.OnlinePatientNote;
            ReservationDate = appointmentSummary.ReservationDate;
            PatientName = appointmentSummary.PatientName;
            GuestMeetingUrl = appointmentSummary.GuestMeetingUrl;
            GuestMeetingTestUrl = appointmentSummary.GuestMeetingTestUrl;
            OrganizerMeetingUrl = appointmentSummary.OrganizerMeetingUrl;
            OrganizerMeetingTestUrl = appointmentSummary.OrganizerMeetingTestUrl;
            ContactPhoneNumber = appointmentSummary.ContactPhoneNumber;
            PatientLinkGuid = appointmentSummary.PatientLinkGuid;
            AppointmentReminderStatus = appointmentSummary.AppointmentReminderStatus;
            RemoteUserAccountGuid = appointmentSummary.RemoteUserAccountGuid;
        }
    }
}
