/*
 * Institution record whose only mandatory member is the integer "type". Every string field may be
 * absent, which leaves it null, but an explicit JSON null for any of them throws when read. Null
 * strings are left out when the object is serialized.
 */
using Newtonsoft.Json;
using System;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputInstitution
    {
        [JsonProperty("id", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        /// <summary>
        /// Type is a non-nullable int marked Always, so JSON without "type" fails to load. Because
        /// an int is never null it is always written, for example "type": 0 on a new object.
        /// </summary>
        [JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Type { get; set; }
        [JsonProperty("name", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
        [JsonProperty("address", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }
        [JsonProperty("city", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string City { get; set; }
        [JsonProperty("zone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Zone { get; set; }
        [JsonProperty("mailingCode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string MailingCode { get; set; }
        [JsonProperty("phone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get; set; }
        [JsonProperty("fax", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Fax { get; set; }
    }
}
