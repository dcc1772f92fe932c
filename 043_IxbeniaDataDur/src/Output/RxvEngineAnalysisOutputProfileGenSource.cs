/*
 * Maps one source entry holding three optional integers under the keys p, c and i, each left out
 * of the JSON output when null.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileGenSource
	{
		[JsonProperty("p", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? P { get; set; }
		[JsonProperty("c", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? C { get; set; }
		[JsonProperty("i", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? I { get; set; }
	}
}
