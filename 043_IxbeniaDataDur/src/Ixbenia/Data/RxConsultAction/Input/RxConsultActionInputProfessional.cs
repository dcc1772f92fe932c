/*
 * Maps one professional record to and from JSON with Newtonsoft.Json, giving each property its
 * JSON key through a JsonProperty attribute. Reading throws a JsonSerializationException when
 * firstName, lastName, type or license is missing or null, while every other key may be left out.
 * On writing, reference-typed properties holding null are left out of the output instead of being
 * written as null.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.RxConsultAction.Input
{
    public class RxConsultActionInputProfessional
    {
        [JsonProperty("firstName", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        [JsonProperty("lastName", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        /// <summary>
        /// Optional string keys that are absent stay null after reading, so callers must null-check
        /// FullName, Gender, the address parts and the contact fields before use.
        /// </summary>
        [JsonProperty("fullName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FullName { get; set; }

        [JsonProperty("gender", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Gender { get; set; }

        [JsonProperty("language", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Language { get; set; }

        [JsonProperty("address", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }

        [JsonProperty("city", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string City { get; set; }

        [JsonProperty("zone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Zone { get; set; }

        [JsonProperty("mailingCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MailingCode { get; set; }

        [JsonProperty("fullAddress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FullAddress { get; set; }

        [JsonProperty("phone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get; set; }

        [JsonProperty("fax", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Fax { get; set; }

        /// <summary>
        /// The key is written out exactly as eMail, so output carries that spelling, not the
        /// property name Email.
        /// </summary>
        [JsonProperty("eMail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        /// <summary>
        /// Type is a non-nullable int, so NullValueHandling.Ignore has nothing to drop and it is
        /// always written; because the key is required, a missing type fails on read instead of
        /// quietly becoming 0.
        /// </summary>
        [JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Type { get; set; }

        [JsonProperty("license", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string License { get; set; }

        [JsonProperty("professionalLicense", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProfessionalLicense { get; set; }

        /// <summary>
        /// Unlike Type, Provider is nullable: an absent key leaves null and null is omitted on
        /// output, so "not given" stays distinct from 0.
        /// </summary>
        [JsonProperty("provider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Provider { get; set; }
    }
}
