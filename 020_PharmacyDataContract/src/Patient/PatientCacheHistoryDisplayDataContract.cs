/*
 * Carries one cached-history snapshot of a patient over data-contract serialization, copies it
 * through Clone, and turns it into a search-result row through an extension method. The class adds
 * person fields to CacheHistoryDisplayDataContract, plus a history id, a history date and a user
 * id for the snapshot. Clone copies the properties declared here and gives the copy its own
 * address and contact entries. ToPatientSearchResult reads the same properties, picks one default
 * phone and one email from the contact list, and builds a PatientSearchResultDataContract.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.CacheHistory;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Search;
using ContactInfoDataContract = Pharmacy.DataContract.Patient.ContactInfoDataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [Serializable()]
    public class PatientCacheHistoryDisplayDataContract : CacheHistoryDisplayDataContract, IPersonDataContract, ICloneable
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string MiddleName { get; set; }

        [DataMember]
        public string AlterLastName { get; set; }

        /// <summary>
        /// Read-only alias over AlterLastName with no DataMember attribute, so only AlterLastName
        /// is serialized; the search-result mapping reads this alias, not the stored property.
        /// </summary>
        public string AlternateLastName => AlterLastName;

        [DataMember]
        public string AlterFirstName { get; set; }

        public string AlternateFirstName => AlterFirstName;

        [DataMember]
        public AddressDataContract Address { get; set; }

        [DataMember]
        public DateTime? BirthDate { get; set; }

        [DataMember]
        public PersonGender Gender { get; set; }

        [DataMember]
        public EnumLanguage Language { get; set; }

        [DataMember]
        public TypeState Status { get; set; }

        /// <summary>
        /// May be null; both Clone and ToPatientSearchResult check for null before reading it.
        /// </summary>
        [DataMember]
        public System.ComponentModel.BindingList<ContactInfoDataContract> ContactInfoCollection { get; set; }

        [DataMember]
        public DateTime HistoryDate { get; set; }

        [DataMember]
        public long HistoryId { get; set; }

        [DataMember]
        public Guid? UserUniqueId { get; set; }

        [DataMember]
        public string PhnNumber { get; set; }

        [DataMember]
        public PersonType Type { get; set; }

        /// <summary>
        /// Returns a new instance filled from this one; strings, enums and nullable values are
        /// assigned as they are, while Address and the contact entries are cloned.
        /// </summary>
        public object Clone()
        {
            PatientCacheHistoryDisplayDataContract patient = new PatientCacheHistoryDisplayDataContract()
            {
                PatientUniqueId = this.PatientUniqueId,
                LastName = this.LastName,
                FirstName = this.FirstName,
                AlterLastName = this.AlterLastName,
                AlterFirstName = this.AlterFirstName,
                MiddleName = this.MiddleName,
                Address = this.Address != null ? this.Address.Clone() as AddressDataContract : null,
                BirthDate = this.BirthDate,
                Gender = this.Gender,
                Language = this.Language,
                Status = this.Status,
                ContactInfoCollection = this.ContactInfoCollection != null ? new System.ComponentModel.BindingList<ContactInfoDataContract>(this.ContactInfoCollection) : null,
                HistoryDate = this.HistoryDate,
                HistoryId = this.HistoryId,
                UserUniqueId = this.UserUniqueId,
                PhnNumber = this.PhnNumber,
                Type = this.Type
            };

            // When a contact list exists, the list set in the initializer is replaced by a new
            // BindingList of per-entry clones, so edits to the copy's entries do not reach this
            // instance's entries; a null list stays null.
            if (this.ContactInfoCollection != null)
            {
                patient.ContactInfoCollection = new System.ComponentModel.BindingList<ContactInfoDataContract>();

                foreach (var contactInfoDataContract in this.ContactInfoCollection)
                {
                    // Each entry is cloned and cast with as, so an entry whose Clone returns
                    // another type is added as null.
                    patient.ContactInfoCollection.Add(contactInfoDataContract.Clone() as ContactInfoDataContract);
                }
            }

            return patient;
        }

    }

    public static class PatientCacheHistoryDisplayDataContractExtensions
    {
        /// <summary>
        /// A null snapshot yields null rather than throwing; patientSearchGroup goes into Grouping
        /// and defaults to PatientSearchGroup.None.
        /// </summary>
        public static PatientSearchResultDataContract ToPatientSearchResult(this PatientCacheHistoryDisplayDataContract patientHistory, PatientSearchGroup patientSearchGroup = PatientSearchGroup.None)
        {
            if (patientHistory == null)
            {
                return null;
            }

            // The phone is the first contact whose entry is present, whose category is Phone and
            // whose DefaultPhone byte equals BooleanType.True, so a phone entry not marked as
            // default is never picked, even if it is the only one.
            var phone = patientHistory.ContactInfoCollection != null && patientHistory.ContactInfoCollection.Any()
                ? patientHistory.ContactInfoCollection.FirstOrDefault(
                    contactInfo => contactInfo.Entry != null &&
                                contactInfo.Entry.Category == CategoryContactInfo.Phone &&
                                contactInfo.Entry.DefaultPhone == (byte)BooleanType.True)
                : null;

            // The email needs no default flag: the first entry in list order with category Email
            // is used, so with two emails the earlier one wins.
            var email = patientHistory.ContactInfoCollection != null && patientHistory.ContactInfoCollection.Any()
                ? patientHistory.ContactInfoCollection.FirstOrDefault(contactInfo => contactInfo.Entry != null &&
                                                                                 contactInfo.Entry.Category == CategoryContactInfo.Email)
                : null;

            // Address is cloned so the result does not share it with the snapshot; when no phone
            // or email matched, PhoneNumber, PhoneExtension and Email are empty strings, not null.
            return new PatientSearchResultDataContract
            {
                UniqueId = patientHistory.PatientUniqueId,
                FirstName = patientHistory.FirstName,
                LastName = patientHistory.LastName,
                MiddleName = patientHistory.MiddleName,
                AlternateFirstName = patientHistory.AlternateFirstName,
                AlternateLastName = patientHistory.AlternateLastName,
                Gender = patientHistory.Gender,
                DateOfBirth = patientHistory.BirthDate,
                Language = patientHistory.Language,
                Address = patientHistory.Address != null ? (patientHistory.Address.Clone() as AddressDataContract) : null,
                Status = patientHistory.Status,
                Grouping = patientSearchGroup,
                Phn = patientHistory.PhnNumber,
                PhoneNumber = phone != null ? phone.Entry.TypeValue : string.Empty,
                PhoneExtension = phone != null ? phone.Entry.PhoneExtension : string.Empty,
                Email = email != null ? email.Entry.TypeValue : string.Empty,
                Type = patientHistory.Type
            };
        }
    }

}
