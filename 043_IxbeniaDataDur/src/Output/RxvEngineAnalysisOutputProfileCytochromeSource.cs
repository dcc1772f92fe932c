/*
 * Maps one source entry with three integer keys plus impact and severity text, both kept as plain
 * strings with no set of allowed values enforced.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileCytochromeSource
	{
		[JsonProperty("p", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? P { get; set; }
		[JsonProperty("c", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? C { get; set; }
		[JsonProperty("i", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? I { get; set; }
		/// <summary>
		/// Impact and Severity are compared nowhere in this class; their text passes through as
		/// received.
		/// </summary>
		[JsonProperty("impact", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Impact { get; set; }
		[JsonProperty("severity", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Severity { get; set; }
	}
}
