/*
 * Json.NET contract for one product inside a medication's Product array. Reading throws when
 * "code" or "fmt" is missing or null. The optional from, dinSource, qty, dt, dosingOption and
 * altDescription keys may be absent but not null.
 */
using Newtonsoft.Json;
using System.Linq;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileMedicationProduct
	{
		[JsonProperty("from", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public RxvEngineAnalysisInputFrom From { get; set; }

		[JsonProperty("code", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Code { get; set; }

		[JsonProperty("fmt", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public string Fmt { get; set; }

		[JsonProperty("dinSource", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string DinSource { get; set; }

		/// <summary>
		/// Qty and Dt repeat keys of the enclosing medication contract. Both levels are read
		/// independently, and nothing here reconciles them.
		/// </summary>
		[JsonProperty("qty", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Qty { get; set; }

		[JsonProperty("dt", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Dt { get; set; }

		[JsonProperty("dosingOption", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? DosingOption { get; set; }

		[JsonProperty("altDescription", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputMedicationDescription AltDescription { get; set; }
	}
}
