/*
 * Json.NET contract for one problem entry of the profile, sharing the from, code, fmt, dinSource
 * and altDescription keys of the product contract. Reading throws when "code", "fmt" or "prob" is
 * missing or null. Note and userHook are optional.
 */
using Newtonsoft.Json;
using System.Linq;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileRxProblem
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
		/// Prob is a required int, so the key must be present in the JSON even though the int
		/// itself can never be null in code.
		/// </summary>
		[JsonProperty("prob", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
		public int Prob { get; set; }

		[JsonProperty("altDescription", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputMedicationDescription AltDescription { get; set; }

		[JsonProperty("note", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Note { get; set; }

		[JsonProperty("userHook", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string UserHook { get; set; }
	}
}
