/*
 * Json.NET contract for one medication entry, grouping a Product array, an optional Doses array of
 * RxvEngineAnalysisInputProfileMedicationDose and an optional description. Only "product" is
 * required on reading. Every other key may be absent but must not be null.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileMedication
	{
		/// <summary>
		/// Required.Always demands the key and a non-null value, but an empty array still passes,
		/// so code reading Product cannot assume it has an element.
		/// </summary>
		[JsonProperty("product", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputProfileMedicationProduct[] Product { get; set; }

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
		public RxvEngineAnalysisInputProfileMedicationDose[] Doses { get; set; }

		[JsonProperty("description", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputMedicationDescription Description { get; set; }

		/// <summary>
		/// DiagRef is a plain int array, and the values are not checked here against anything.
		/// </summary>
		[JsonProperty("diagRef", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int[] DiagRef { get; set; }

		[JsonProperty("userHook", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string UserHook { get; set; }
	}	
}
