/*
 * Contact and identity details of one professional, all optional. An absent key leaves its
 * property null, and null properties are skipped when written, while a key sent as JSON null makes
 * deserialization throw.
 */
using Newtonsoft.Json;
using System;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputProfessional
    {
        [JsonProperty("firstName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }
        [JsonProperty("lastName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }
        /// <summary>
        /// FullName and FullAddress are independent properties that this class never builds from
        /// the name or address parts. A caller that changes one must also set the others if they
        /// have to agree.
        /// </summary>
        [JsonProperty("fullName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string FullName { get; set; }
        [JsonProperty("gender", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Gender { get; set; }
        [JsonProperty("language", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Language { get; set; }
        [JsonProperty("address", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }
        [JsonProperty("city", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string City { get; set; }
        [JsonProperty("zone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Zone { get; set; }
        [JsonProperty("mailingCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string MailingCode { get; set; }
        [JsonProperty("fullAddress", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string FullAddress { get; set; }
        [JsonProperty("phone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get; set; }
        [JsonProperty("fax", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Fax { get; set; }
        /// <summary>
        /// The JSON key is "eMail" while the property is Email. The attribute fixes the key, so
        /// renaming the property leaves the JSON unchanged.
        /// </summary>
        [JsonProperty("eMail", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }
        /// <summary>
        /// Type and Provider are int? rather than int, unlike the institution's Type. A missing key
        /// therefore stays null and is omitted on output instead of being written as 0.
        /// </summary>
        [JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? Type { get; set; }
        [JsonProperty("license", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string License { get; set; }
        [JsonProperty("provider", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? Provider { get; set; }
    }
}
