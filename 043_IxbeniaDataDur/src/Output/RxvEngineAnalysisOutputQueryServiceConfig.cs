/*
 * Service options carried as flat optional fields: strings, nullable ints and one string array.
 * Each is left null when its key is absent and omitted on output when null, so a partly filled
 * object emits only the keys that were set.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputQueryServiceConfig
    {
		[JsonProperty("dinSource", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string DinSource { get; set; }
		
		/// <summary>
		/// CreatinineClearanceFormula and DinSource are free strings, and this class checks no
		/// allowed values, so any text is accepted and passed through.
		/// </summary>
		[JsonProperty("creatinineClearanceFormula", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string CreatinineClearanceFormula { get; set; }
		
		/// <summary>
		/// Numeric options such as IgnoreCrClearanceAbove and AgeHigh65Threshold are int?. A
		/// missing value is null, which is distinct from 0, and setting 0 does write the key, for
		/// example "ageHigh65Threshold": 0.
		/// </summary>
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
		
		/// <summary>
		/// ApplySaltToElementaryFactor is a string array. An empty array is written as [], while
		/// null leaves the key out.
		/// </summary>
		[JsonProperty("applySaltToElementaryFactor", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string[] ApplySaltToElementaryFactor { get; set; }
		
		[JsonProperty("alertLevelForAnalysisLimitsInMedications", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? AlertLevelForAnalysisLimitsInMedications { get; set; }
		
		[JsonProperty("alertInterventionMode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? AlertInterventionMode { get; set; }
    }
}
