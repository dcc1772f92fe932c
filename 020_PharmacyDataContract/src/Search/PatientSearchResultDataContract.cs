/*
 * Serializable patient row returned by a patient search, implementing IPersonDataContract. It
 * carries identity, language, address, province, phone, email and status fields, and a single PHN
 * string. The extension class converts a row into a full PatientDataContract through
 * PatientSearchResultConverter and returns null for a null row.
 */
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Search
{
    [DataContract()]
    public class PatientSearchResultDataContract : Infrastructure.DataContract.DataContractBase, Infrastructure.DataContract.Interface.IPersonDataContract
    {
        [DataMember]
        public PatientSearchGroup Grouping { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string MiddleName { get; set; }

        [DataMember]
        public string MaidenName { get; set; }

        [DataMember]
        public string Suffix { get; set; }

        [DataMember]
        public string AlternateFirstName { get; set; }
        
        [DataMember]
        public string AlternateLastName { get; set; }

        [DataMember]
        public PersonGender Gender { get; set; }

        [DataMember]
        public DateTime? DateOfBirth { get; set; }

        [DataMember]
        public EnumLanguage Language { get; set; }

        /// <summary>
        /// A single string here, unlike the PhnCollection of PatientDataContract.
        /// </summary>
        [DataMember]
        public string Phn { get; set; }

        [DataMember]
        public AddressDataContract Address { get; set; }

        [DataMember]
        public TypeState Status { get; set; }

        /// <summary>
        /// A nullable identifier for the province, carried alongside the display text in
        /// ProvinceName.
        /// </summary>
        [DataMember]
        public Guid? Province { get; set; }

        [DataMember]
        public string ProvinceName { get; set; }

        [DataMember]
        public string CountryName { get; set; }

        /// <summary>
        /// A single number with its extension. PhoneNumbers below holds a collection of numbers as
        /// plain strings.
        /// </summary>
        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string PhoneExtension { get; set; }

        [DataMember]
        public IEnumerable<string> PhoneNumbers { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Group { get; set; }

        [DataMember]
        public PersonType Type { get; set; }

        [DataMember]
        public string PatientSupportProgramNumber { get; set; }

        /// <summary>
        /// A BindingList, so changes to the collection raise list-change notifications for any
        /// bound consumers.
        /// </summary>
        [DataMember]
        public BindingList<ContactInfoDataContract> ContactInfoCollection { get; set; }
    }

    public static class PatientSearchResultDataContractExtensions
    {
        public static PatientDataContract ToPatientDataContract(this PatientSearchResultDataContract patientSearchResult)
        {
            Converter.PatientSearchResultConverter converter = new Converter.PatientSearchResultConverter();

            // The converter is created even when the input is null. The direct cast throws if
            // ConvertTo returns anything other than a PatientDataContract.
            return patientSearchResult != null ? (PatientDataContract)converter.ConvertTo(patientSearchResult, typeof(PatientDataContract)) : null;
        }
    }
}
