/*
 * Json.NET contract for query configuration: mode and includeProcessingTime are optional nullable
 * ints. The "zone" array must be present and non-null, though it may be empty.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputQueryConfig
    {
        [JsonProperty("mode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? Mode { get; set; }

        [JsonProperty("includeProcessingTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? IncludeProcessingTime { get; set; }

        [JsonProperty("zone", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string[] Zone { get; set; }
    }
}
