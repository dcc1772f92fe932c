/*
 * Json.NET contract for the service a query asks for. userType, analysisMode and id are required
 * on reading. alertsFilter, an array of filter entries, and a nested config are optional and stay
 * null when absent.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputQueryService
    {
        [JsonProperty("userType", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int UserType { get; set; }

        [JsonProperty("analysisMode", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int AnalysisMode { get; set; }

        [JsonProperty("alertsFilter", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputQueryServiceAlertsFilter[] AlertsFilter { get; set; }

        /// <summary>
        /// Separate from the Config on the query root: that one uses
        /// RxvEngineAnalysisInputQueryConfig, this one RxvEngineAnalysisInputQueryServiceConfig.
        /// </summary>
        [JsonProperty("config", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputQueryServiceConfig Config { get; set; }

        [JsonProperty("id", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    }
}
