/*
 * Code and format pair, both Required.Always, so reading JSON that lacks "code" or "fmt", or sets
 * either one to null, throws.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputFrom
    {
        [JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
        [JsonProperty("fmt", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Fmt { get; set; }
    }
}
