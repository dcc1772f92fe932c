using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
    /// <summary>
    /// Engine options of the service; the output echoes them back. Every value is optional and left
    /// out when null.
    /// </summary>
    public class RxvEngineAnalysisInputQueryServiceConfig
    {
        [JsonProperty("dinSource", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string DinSource { get; set; }

        [JsonProperty("creatinineClearanceFormula", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatinineClearanceFormula { get; set; }

        [JsonProperty("ignoreCrClearanceAbove", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? IgnoreCrClearanceAbove { get; set; }

        [JsonProperty("genericDuplicationSeverity", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? GenericDuplicationSeverity { get; set; }

        [JsonProperty("renalFailureFromDialysis", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? RenalFailureFromDialysis { get; set; }

        [JsonProperty("includeProfileGen", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? IncludeProfileGen { get; set; }

        [JsonProperty("includeProfileExcipients", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? IncludeProfileExcipients { get; set; }

        [JsonProperty("includeProfileSideEffects", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? IncludeProfileSideEffects { get; set; }

        [JsonProperty("includeProfileCytochromes", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? IncludeProfileCytochromes { get; set; }

        [JsonProperty("includeErrorCodes", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? IncludeErrorCodes { get; set; }

        [JsonProperty("ageHigh65Threshold", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? AgeHigh65Threshold { get; set; }

        [JsonProperty("applySaltToElementaryFactor", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string[] ApplySaltToElementaryFactor { get; set; }

        [JsonProperty("alertLevelForAnalysisLimitsInMedications", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? AlertLevelForAnalysisLimitsInMedications { get; set; }

        [JsonProperty("alertInterventionMode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? AlertInterventionMode { get; set; }
    }
}
