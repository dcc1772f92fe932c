using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
    /// <summary>
    /// Localized advice of an alert, in French and English (its alternate forms are localized texts
    /// too).
    /// </summary>
    public class RxvEngineAnalysisOutputAlertMessage
    {
        [JsonProperty("fr", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Fr { get; set; }

        [JsonProperty("en", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string En { get; set; }
    }
}
