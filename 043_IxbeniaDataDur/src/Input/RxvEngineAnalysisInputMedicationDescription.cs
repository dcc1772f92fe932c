/*
 * Medication text fields, each a French/English pair of the localized-text type. Every field is
 * optional on input, but a key sent with JSON null throws, so a sender must leave out an unknown
 * value rather than set it to null.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputMedicationDescription
    {
        [JsonProperty("name", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputLocalizedText Name { get; set; }
        [JsonProperty("genName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputLocalizedText GenName { get; set; }
        [JsonProperty("strength", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputLocalizedText Strength { get; set; }
        [JsonProperty("form", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputLocalizedText Form { get; set; }
    }
}
