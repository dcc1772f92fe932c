using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// One patient's entry in a facility list: names, alternate names and ward placement. The
    /// patient is exposed through IPersonDataContract so it can be handled like any other person.
    /// </summary>
    [DataContract]
    public class GroupPatientListDataContract : DataContractBase, ICloneable, IPersonDataContract
    {
        /// <summary>
        /// Group unique identifier
        /// </summary>
        [DataMember]
        public Guid GroupUniqueId { get; set; }

        /// <summary>
        /// Group name
        /// </summary>
        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// Patient unique identifier
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Patient last name
        /// </summary>
        [DataMember]
        public string PatientLastName { get; set; }

        /// <summary>
        /// Patient alternate last name
        /// </summary>
        [DataMember]
        public string PatientAlterLastName { get; set; }

        /// <summary>
        /// Patient first name
        /// </summary>
        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Patient alternate first name
        /// </summary>
        [DataMember]
        public string PatientAlterFirstName { get; set; }

        /// <summary>
        /// Wing
        /// </summary>
        [DataMember]
        public string Wing { get; set; }

        /// <summary>
        /// Floor
        /// </summary>
        [DataMember]
        public string Floor { get; set; }

        /// <summary>
        /// Room
        /// </summary>
        [DataMember]
        public string Room { get; set; }

        /// <summary>
        /// Bed
        /// </summary>
        [DataMember]
        public string Bed { get; set; }

        /// <summary>
        /// Table
        /// </summary>
        [DataMember]
        public string Table { get; set; }

        /// <summary>
        /// Date of departure
        /// </summary>
        [DataMember]
        public DateTime? DepartureDate { get; set; }

        /// <summary>
        /// Date of return from departure
        /// </summary>
        [DataMember]
        public DateTime? ReturnDate { get; set; }

        /// <summary>
        /// Ordering value of the patient within the list.
        /// </summary>
        [DataMember]
        public short PatientSortOrder { get; set; }

        /// <summary>
        /// Makes a new instance field by field. All copied values are strings, Guids, dates, numbers or
        /// identifiers, so no nested objects are shared.
        /// </summary>
        public object Clone() => new GroupPatientListDataContract
        {
            Id = Id,
            UniqueId = UniqueId,
            GroupUniqueId = GroupUniqueId,
            GroupName = GroupName,
            PatientUniqueId = PatientUniqueId,
            PatientLastName = PatientLastName,
            PatientAlterLastName = PatientAlterLastName,
            PatientFirstName = PatientFirstName,
            PatientAlterFirstName = PatientAlterFirstName,
            Wing = Wing,
            Floor = Floor,
            Room = Room,
            Bed = Bed,
            Table = Table,
            DepartureDate = DepartureDate,
            ReturnDate = ReturnDate,
            PatientSortOrder = PatientSortOrder
        };

        /// <summary>
        /// These members implement IPersonDataContract by mapping to the patient name properties.
        /// Since they are not data members, they are not serialized separately.
        /// </summary>
        public string FirstName => PatientFirstName;

        public string AlternateFirstName => PatientAlterFirstName;

        public string LastName => PatientLastName;

        public string AlternateLastName => PatientAlterLastName;
    }
}
