/*
 * Holds a patient's name, birth date, gender and external identifiers for JSON and data contract
 * serialization, plus internal patient keys that stay out of the JSON. Birth date and gender pass
 * through custom converters when read. CompareInstance compares the JSON-visible fields by value,
 * and Clone gives an independent copy that includes its own identifier list.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Messaging.SecureMail.JsonConverter;
    using Newtonsoft.Json;

    [DataContract]
    public class SecureMailPatient : ISecureMailMimePart, ICloneable
    {
        [DataMember]
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "surname")]
        public string Surname { get; set; }

        [DataMember]
        [JsonConverter(typeof(SecureMailDateTimeConverter))]
        [JsonProperty(PropertyName = "birthDate")]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Read through SecureMailGenderConverter, so any value other than m or f arrives as an
        /// empty string.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(SecureMailGenderConverter))]
        [JsonProperty(PropertyName = "gender")]
        public string Gender { get; set; }

        [DataMember]
        [JsonProperty(PropertyName = "identifiers")]
        public SecureMailPatientIdentifiers Identifiers { get; set; }

        /// <summary>
        /// Both keys are left out of JSON but kept as data members. CompareInstance ignores them,
        /// while Clone copies them.
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        [JsonIgnore]
        public long? PatientId { get; set; }

        /// <summary>
        /// Identifiers starts as an empty collection rather than null.
        /// </summary>
        public SecureMailPatient()
        {
            Identifiers = new SecureMailPatientIdentifiers();
        }

        public static bool CompareInstance(SecureMailPatient a, SecureMailPatient b)
        {
            if ((a == null) && (b == null))
                return true;
            if ((a == null) || (b == null))
                return false;

            // Strings compare ordinally and case-sensitively, and two null birth dates count as
            // equal.
            if (a.FirstName == b.FirstName &&
                a.Surname == b.Surname &&
                a.BirthDate == b.BirthDate &&
                a.Gender == b.Gender &&
                SecureMailPatientIdentifiers.CompareInstance(a.Identifiers, b.Identifiers))
            {
                return true;
            }

            return false;
        }

        public string ClassName
        {
            get { return "Patient"; }
        }

        public object Clone()
        {
            return new SecureMailPatient
            {
                FirstName = FirstName,
                Surname = Surname,
                BirthDate = BirthDate,
                Gender = Gender,
                PatientId = PatientId,
                PatientUniqueId = PatientUniqueId,
                Identifiers = this.Identifiers == null ? null : (SecureMailPatientIdentifiers)this.Identifiers.Clone()
            };
        }
    }
}
