/*
 * Json.NET contract for the dose object inside a dose entry. Route, qty and units must all be
 * present and non-null on reading. Although Qty is declared decimal?, an object read from JSON
 * always has a value there. transdermalDetails is optional.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputProfileMedicationDoseDose
    {
        [JsonProperty("route", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Route { get; set; }

        [JsonProperty("qty", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Qty { get; set; }

        [JsonProperty("units", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Units { get; set; }

        [JsonProperty("transdermalDetails", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputProfileMedicationDoseDoseTransdermalDetails TransdermalDetails { get; set; }
    }
}
