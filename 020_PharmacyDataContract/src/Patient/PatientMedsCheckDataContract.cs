/*
 * Flat snapshot of a patient for a meds check: identity, demographics, primary phone, street
 * address, placement within a group (wing, floor, room, bed, table) and the patient's
 * eligibilities.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientMedsCheckDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public long PatientId { get; set; }

        [DataMember]
        public string Phn { get; set; }

        [DataMember]
        public DateTime? Birth { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Gender is nullable here, unlike the non-nullable gender on the group patient details.
        /// </summary>
        [DataMember]
        public PersonGender? Gender { get; set; }

        [DataMember]
        public string PrimaryPhoneNumber { get; set; }

        [DataMember]
        public string PrimaryPhoneExtension { get; set; }

        /// <summary>
        /// The street number is nullable, so a missing number is sent as null rather than zero.
        /// </summary>
        [DataMember]
        public int? StreetNumber { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string UnitSuiteApt { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        /// <summary>
        /// The province is referenced by its unique id, not by name.
        /// </summary>
        [DataMember]
        public Guid? ProvinceUniqueId { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string Wing { get; set; }

        [DataMember]
        public string Floor { get; set; }

        [DataMember]
        public string Room { get; set; }

        [DataMember]
        public string Bed { get; set; }

        [DataMember]
        public string Table { get; set; }

        /// <summary>
        /// Not initialized here, so it is null until set. A null array and an empty array stay
        /// distinct when serialized.
        /// </summary>
        [DataMember]
        public MedsCheckEligibility[] MedsCheckEligibilities { get; set; }
    }
}
