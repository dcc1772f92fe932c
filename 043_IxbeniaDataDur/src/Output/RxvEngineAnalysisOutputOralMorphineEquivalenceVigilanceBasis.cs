using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
    /// <summary>
    /// One profile entry counted in the morphine equivalence: the entry indexes and its value, as
    /// the excluded entries carry them.
    /// </summary>
    public class RxvEngineAnalysisOutputOralMorphineEquivalenceVigilanceBasis
    {
        [JsonProperty("p", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? P { get; set; }

        [JsonProperty("c", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? C { get; set; }

        [JsonProperty("i", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? I { get; set; }

        [JsonProperty("value", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Value { get; set; }
    }
}
