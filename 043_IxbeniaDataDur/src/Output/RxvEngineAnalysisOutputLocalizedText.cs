using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
    /// <summary>
    /// French and English variants, each optional.
    /// </summary>
    public class RxvEngineAnalysisOutputLocalizedText
    {
        [JsonProperty("fr", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Fr { get; set; }

        [JsonProperty("en", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string En { get; set; }
    }
}
