/*
 * Address-book contact sent as a data contract. It has five string members, each bounded by
 * validation attributes, and a Clone that builds a new contact holding the same five values. Only
 * first and last name are required; the other members have length limits only.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;

namespace Pharmacy.DataContract.AddressBook
{
    [DataContract]
    public class AddressBookContactDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        [NullStringLengthValidator(250, true, true, MessageTemplate = "NullStringLengthValidator")]
        public string Username { get; set; }

        /// <summary>
        /// Required rejects null, empty and, by its default, whitespace-only names. StringLength
        /// then caps the name at 50 characters, and the messages come from the named resource
        /// entries.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Ressource.Patient.AddressBookContactDataContractRes), ErrorMessageResourceName = "FirstNameRequired")]
        [StringLength(50, ErrorMessageResourceName = "FirstNameLength", ErrorMessageResourceType = typeof(Ressource.Patient.AddressBookContactDataContractRes))]
        public string FirstName { get; set; }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(Ressource.Patient.AddressBookContactDataContractRes), ErrorMessageResourceName = "LastNameRequired")]
        [StringLength(50, ErrorMessageResourceName = "LastNameLength", ErrorMessageResourceType = typeof(Ressource.Patient.AddressBookContactDataContractRes))]
        public string LastName { get; set; }

        /// <summary>
        /// StringLength passes null, so Email and Fax may be left out; only their length is
        /// bounded, at 256 and 50 characters.
        /// </summary>
        [DataMember]
        [StringLength(256, ErrorMessageResourceName = "EmailLength", ErrorMessageResourceType = typeof(Ressource.Patient.AddressBookContactDataContractRes))]
        public string Email { get; set; }

        [DataMember]
        [StringLength(50, ErrorMessageResourceName = "FaxLength", ErrorMessageResourceType = typeof(Ressource.Patient.AddressBookContactDataContractRes))]
        public string Fax { get; set; }

        /// <summary>
        /// Sets only the five properties declared here on a new instance, so anything held by
        /// DataContractBase keeps its constructor value. Strings are immutable, so a later edit to
        /// either contact does not change the other.
        /// </summary>
        public object Clone()
        {
            var contact = new AddressBookContactDataContract
            {
                Username = Username,
                Email = Email,
                FirstName = FirstName,
                LastName = LastName,
                Fax = Fax
            };

            return contact;
        }
    }
}
