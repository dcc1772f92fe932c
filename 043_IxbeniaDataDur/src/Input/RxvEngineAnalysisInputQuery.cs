/*
 * Json.NET root of the query part of the input, tying a config object and a service object
 * together. Reading throws when either is missing or null.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputQuery
    {
        [JsonProperty("config", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputQueryConfig Config { get; set; }

        [JsonProperty("service", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputQueryService Service { get; set; }
    }
}
