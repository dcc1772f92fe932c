/*
 * Json.NET contract for one dose entry of a medication, which can carry a Dose, a Perfusion and an
 * Interval object, each with its own contract. Only "gen" is required. The nested objects may be
 * absent and then stay null, so readers must null-check each one. Nothing here requires Dose or
 * Perfusion to be the only one set.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileMedicationDose
	{
		[JsonProperty("gen", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Gen { get; set; }

		[JsonProperty("dose", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputProfileMedicationDoseDose Dose { get; set; }

		[JsonProperty("perfusion", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputProfileMedicationDosePerfusion Perfusion { get; set; }

		[JsonProperty("freq", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Freq { get; set; }

		[JsonProperty("interval", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputProfileMedicationDoseInterval Interval { get; set; }

		[JsonProperty("dt", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Dt { get; set; }

		[JsonProperty("dtUnits", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string DtUnits { get; set; }
	}
}
