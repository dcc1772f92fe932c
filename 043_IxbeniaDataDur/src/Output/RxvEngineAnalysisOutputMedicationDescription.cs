using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
    /// <summary>
    /// Each part of the description is localized text and may be absent.
    /// </summary>
    public class RxvEngineAnalysisOutputMedicationDescription
    {
        [JsonProperty("name", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisOutputLocalizedText Name { get; set; }

        [JsonProperty("genName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisOutputLocalizedText GenName { get; set; }

        [JsonProperty("strength", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisOutputLocalizedText Strength { get; set; }

        [JsonProperty("form", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisOutputLocalizedText Form { get; set; }
    }
}
