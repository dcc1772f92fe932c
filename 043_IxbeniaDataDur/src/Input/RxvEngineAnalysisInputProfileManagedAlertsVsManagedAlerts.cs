/*
 * Json.NET contract for one entry of the managed alerts array, holding a Provider object and a
 * Justifications array of the contracts defined alongside it. Reading throws when signature,
 * dateTime, provider, justifications, nextDisplayDate or lastDetectedDate is missing or null. An
 * empty justifications array still passes. All dates are kept as raw strings and are not parsed
 * here. Optional values that are null are omitted on writing.
 */
using Newtonsoft.Json;
using System;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputProfileManagedAlertsVsManagedAlerts
    {
        [JsonProperty("signature", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Signature { get; set; }

        [JsonProperty("dateTime", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string DateTime { get; set; }

        [JsonProperty("provider", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfileManagedAlertsVsManagedAlertsProvider Provider { get; set; }

        [JsonProperty("justifications", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfileManagedAlertsVsManagedAlertsJustifications[] Justifications { get; set; }

        [JsonProperty("note", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Note { get; set; }

        /// <summary>
        /// Non-nullable int: an absent key reads as 0, so a 0 that was sent and a key that was not
        /// sent cannot be told apart.
        /// </summary>
        [JsonProperty("clinicalServiceDocumentation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int ClinicalServiceDocumentation { get; set; }

        [JsonProperty("nextDisplayDate", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string NextDisplayDate { get; set; }

        [JsonProperty("lastDetectedDate", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string LastDetectedDate { get; set; }

        [JsonProperty("deprecatedDate", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string DeprecatedDate { get; set; }

        /// <summary>
        /// Nullable, unlike ClinicalServiceDocumentation, so an absent key stays null and is left
        /// out on writing.
        /// </summary>
        [JsonProperty("followUpDocumentation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? FollowUpDocumentation { get; set; }
    }
}
