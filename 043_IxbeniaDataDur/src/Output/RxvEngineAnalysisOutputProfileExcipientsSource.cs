/*
 * Maps one excipient source entry as five optional integers, each omitted from output when null.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileExcipientsSource
	{
		[JsonProperty("p", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? P { get; set; }
		[JsonProperty("c", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? C { get; set; }
		[JsonProperty("i", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? I { get; set; }
		[JsonProperty("e", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? E { get; set; }
		/// <summary>
		/// A missing trace key leaves this null and it is then omitted on write, so a round trip
		/// does not turn it into 0.
		/// </summary>
		[JsonProperty("trace", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Trace { get; set; }
	}
}
