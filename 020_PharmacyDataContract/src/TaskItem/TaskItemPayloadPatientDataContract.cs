/*
 * Holds the patient fields of a task item payload, with most values paired with a boolean
 * ...Specified flag that is serialized as its own member. Every property is visible to both
 * DataContract serialization and Json.NET, with camelCase JSON names. Clone builds a copy whose
 * document list is rebuilt from each entry's own Clone, so the copy gets its own list and its own
 * entry objects rather than sharing the original's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Newtonsoft.Json;


namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadPatientDataContract
    {
        [DataMember]
        [JsonProperty("lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Nothing ties this flag to LastName: setting the name leaves the flag false, so callers
        /// set both when the value is meant to count.
        /// </summary>
        [DataMember]
        [JsonProperty("lastNameSpecified")]
        public bool LastNameSpecified { get; set; }

        [DataMember]
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [DataMember]
        [JsonProperty("firstNameSpecified")]
        public bool FirstNameSpecified { get; set; }

        /// <summary>
        /// Nullable, so an absent birth date can stay null instead of falling back to
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        [JsonProperty("birthDate")]
        public DateTime? BirthDate { get; set; }

        [DataMember]
        [JsonProperty("birthDateSpecified")]
        public bool BirthDateSpecified { get; set; }

        [DataMember]
        [JsonProperty("gender")]
        public PersonGender? Gender { get; set; }

        [DataMember]
        [JsonProperty("genderSpecified")]
        public bool GenderSpecified { get; set; }

        [DataMember]
        [JsonProperty("phn")]
        public string Phn { get; set; }

        [DataMember]
        [JsonProperty("phnSpecified")]
        public bool PhnSpecified { get; set; }

        [DataMember]
        [JsonProperty("email")]
        public string Email { get; set; }

        [DataMember]
        [JsonProperty("emailSpecified")]
        public bool EmailSpecified { get; set; }

        [DataMember]
        [JsonProperty("writtenLanguageCode")]
        public string WrittenLanguageCode { get; set; }

        [DataMember]
        [JsonProperty("writtenLanguageCodeSpecified")]
        public bool WrittenLanguageCodeSpecified { get; set; }

        /// <summary>
        /// DocumentList has no ...Specified companion, and Clone keeps a null list null rather than
        /// replacing it with an empty one.
        /// </summary>
        [DataMember]
        [JsonProperty("documentList")]
        public List<TaskItemPayloadDocumentDataContract> DocumentList { get; set; }

        [DataMember]
        [JsonProperty("documentType")]
        public DocumentType? DocumentType { get; set; }

        [DataMember]
        [JsonProperty("documentTypeSpecified")]
        public bool DocumentTypeSpecified { get; set; }

        /// <summary>
        /// Returns object, so callers must cast the result. Plain assignment is enough for every
        /// member except DocumentList, because strings are immutable and the other members are
        /// value types or nullable value types.
        /// </summary>
        public object Clone()
        {
            // Each list entry goes through its own Clone and then the as cast. An entry whose
            // Clone result is not a TaskItemPayloadDocumentDataContract becomes null, and a null
            // entry throws when Clone is called on it.
            return new TaskItemPayloadPatientDataContract()
            {
                LastName = LastName,
                LastNameSpecified = LastNameSpecified,
                FirstName = FirstName,
                FirstNameSpecified = FirstNameSpecified,
                BirthDate = BirthDate,
                BirthDateSpecified = BirthDateSpecified,
                Gender = Gender,
                GenderSpecified = GenderSpecified,
                Phn = Phn,
                PhnSpecified = PhnSpecified,
                Email = Email,
                EmailSpecified = EmailSpecified,
                WrittenLanguageCode = WrittenLanguageCode,
                WrittenLanguageCodeSpecified = WrittenLanguageCodeSpecified,
                DocumentList = DocumentList != null ? DocumentList.Select(d => d.Clone() as TaskItemPayloadDocumentDataContract).ToList() : null,
                DocumentType = this.DocumentType,
                DocumentTypeSpecified = DocumentTypeSpecified
            };
        }
    }
}
