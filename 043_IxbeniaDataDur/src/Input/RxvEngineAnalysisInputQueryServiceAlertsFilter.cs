/*
 * Json.NET contract for one alerts filter entry. filterGroup and filterUnit are optional strings
 * that must not be null when present.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputQueryServiceAlertsFilter
    {
        [JsonProperty("filterGroup", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string FilterGroup { get; set; }

        [JsonProperty("filterUnit", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string FilterUnit { get; set; }
    }
}
