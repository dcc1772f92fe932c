/*
 * Maps one profile medication: an array of products, qty and dt decimals, spec, stopped and
 * sigText strings, an array of doses, a description object, a diagRef array and a userHook string.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileMedication
	{
		/// <summary>
		/// Product is an array even though the name is singular, so the JSON must send a list; a
		/// single object under this key will not bind.
		/// </summary>
		[JsonProperty("product", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileMedicationProduct[] Product { get; set; }
		[JsonProperty("qty", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Qty { get; set; }
		[JsonProperty("dt", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Dt { get; set; }
		[JsonProperty("spec", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Spec { get; set; }
		[JsonProperty("stopped", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Stopped { get; set; }
		[JsonProperty("sigText", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string SigText { get; set; }
		[JsonProperty("doses", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileMedicationDose[] Doses { get; set; }
		[JsonProperty("description", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputMedicationDescription Description { get; set; }
		/// <summary>
		/// DiagRef holds nullable ints, so [3, null] reads into two elements with the second null;
		/// DisallowNull applies only to the whole array, not to its items.
		/// </summary>
		[JsonProperty("diagRef", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int?[] DiagRef { get; set; }
		[JsonProperty("userHook", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string UserHook { get; set; }
	}
}
