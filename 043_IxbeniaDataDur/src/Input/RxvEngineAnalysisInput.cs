/*
 * Root object that Newtonsoft.Json maps a whole analysis request onto, built from the query,
 * profile, institution, viewer settings and professionals types. Deserialization throws a
 * JsonSerializationException when "query", "profile" or "institution" is absent or null.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInput
    {
        [JsonProperty("query", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputQuery Query { get; set; }
        [JsonProperty("profile", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfile Profile { get; set; }
        [JsonProperty("institution", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputInstitution Institution { get; set; }
        /// <summary>
        /// "viewerConfig" and "professionals" may be left out, and they then stay null, but an
        /// explicit JSON null for either one throws.
        /// </summary>
        [JsonProperty("viewerConfig", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputViewerConfig ViewerConfig { get; set; }
        [JsonProperty("professionals", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfessional[] Professionals { get; set; }
    }
}
