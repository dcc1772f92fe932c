/*
 * Filter contract for reading a patient list, combining a last name, active and inactive inclusion
 * with an inactivity date range, birth date and birth month ranges, genders, address parts, group,
 * cards, service and prescription flags, file verification and notification or portal filters.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadPatientListDataContract
    {
        [DataMember]
        public string LastName { get; set; }
        /// <summary>
        /// Every bool here reads false when the sender omits it.
        /// </summary>
        [DataMember]
        public bool IncludeActivePatients { get; set; }
        [DataMember]
        public bool IncludeInactivePatients { get; set; }
        [DataMember]
        public DateTime? StartInactivePatientsRange { get; set; }
        [DataMember]
        public DateTime? EndInactivePatientsRange { get; set; }
        [DataMember]
        public DateTime? StartDateBirth { get; set; }
        [DataMember]
        public DateTime? EndDateBirth { get; set; }
        [DataMember]
        public EnumMonth? StartMonthBirth { get; set; }
        [DataMember]
        public EnumMonth? EndMonthBirth { get; set; }
        [DataMember]
        public PersonGender[] GenderFilters { get; set; }
        /// <summary>
        /// Nullable, so an absent civic number differs from 0.
        /// </summary>
        [DataMember]
        public int? CivicNumber { get; set; }
        [DataMember]
        public string Street { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string PostalCode { get; set; }
        /// <summary>
        /// Not nullable, so an unset group arrives as Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid GroupUniqueId { get; set; }
        [DataMember]
        public System.Collections.Generic.List<Guid> CardUniqueIds { get; set; }
        [DataMember]
        public bool AtLeastOneService { get; set; }
        [DataMember]
        public bool PatientWithoutRx { get; set; }
        [DataMember]
        public bool IncludePatientsWithAccountReceivableOnly { get; set; }

        [DataMember]
        public DateTime? RevisionDate { get; set; }
        [DataMember]
        public bool ExcludePatientFilesNeverVerified { get; set; }
        [DataMember]
        public bool ExcludePatientFilesAlreadyVerified { get; set; }

        /// <summary>
        /// A non-nullable enum, so it falls back to the enum's zero value when absent.
        /// </summary>
        [DataMember]
        public ThirdPartyCardDisplay ThirdPartyCardDisplay { get; set; }

        [DataMember]
        public bool SmsNotificationsFilter { get; set; }

        [DataMember]
        public bool EmailNotificationsFilter { get; set; }

        [DataMember]
        public bool PatientPortalLinkedFilter { get; set; }

        [DataMember]
        public bool PatientPortalUnlinkedFilter { get; set; }

    }
}
