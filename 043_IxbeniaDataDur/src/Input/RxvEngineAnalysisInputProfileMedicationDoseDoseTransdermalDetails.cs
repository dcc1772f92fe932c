/*
 * Json.NET contract for the optional transdermal details of a dose. All three keys may be absent
 * but none may be null. Absent values stay null and are left out on writing.
 */
using Newtonsoft.Json;
using System;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputProfileMedicationDoseDoseTransdermalDetails
    {
        [JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        [JsonProperty("duration", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Duration { get; set; }

        [JsonProperty("durationUnits", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string DurationUnits { get; set; }
    }
}
