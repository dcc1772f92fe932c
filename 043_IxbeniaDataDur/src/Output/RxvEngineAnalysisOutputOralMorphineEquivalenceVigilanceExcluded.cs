/*
 * Maps one excluded entry as three integer keys, its own decimal value and a text reason, all
 * optional and omitted from output when null.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputOralMorphineEquivalenceVigilanceExcluded
	{
		[JsonProperty("p", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? P { get; set; }
		[JsonProperty("c", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? C { get; set; }
		[JsonProperty("i", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? I { get; set; }
		/// <summary>
		/// Decimal keeps the JSON digits exactly, so 12.5 reads back as 12.5 rather than as a
		/// rounded double.
		/// </summary>
		[JsonProperty("value", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Value { get; set; }
		[JsonProperty("reason", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Reason { get; set; }
	}
}
