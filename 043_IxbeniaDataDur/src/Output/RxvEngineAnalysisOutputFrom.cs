using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
    /// <summary>
    /// Code and format of the input entry that a profile record came from.
    /// </summary>
    public class RxvEngineAnalysisOutputFrom
    {
        [JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("fmt", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Fmt { get; set; }
    }
}
