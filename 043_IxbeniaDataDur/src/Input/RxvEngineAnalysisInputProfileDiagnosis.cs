/*
 * One diagnosis entry in which only "code" is required. Its optional "from" block is a code and
 * format pair, and once that block is present both of its fields are required.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputProfileDiagnosis
    {
        [JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }
        [JsonProperty("from", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputFrom From { get; set; }
        [JsonProperty("spec", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Spec { get; set; }
        /// <summary>
        /// Active is a plain int, so an entry without "active" loads as 0 and is written back as
        /// "active": 0, because NullValueHandling.Ignore only skips nulls. On and Off are kept as
        /// raw strings with no parsing here.
        /// </summary>
        [JsonProperty("active", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Active { get; set; }
        [JsonProperty("on", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string On { get; set; }
        [JsonProperty("off", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Off { get; set; }
        [JsonProperty("userHook", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string UserHook { get; set; }
        [JsonProperty("altDescription", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputLocalizedText AltDescription { get; set; }
    }
}
