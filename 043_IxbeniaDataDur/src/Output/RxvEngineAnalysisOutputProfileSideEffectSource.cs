/*
 * Maps one side-effect source entry: two integer keys, inc text and a localized note.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileSideEffectSource
	{
		[JsonProperty("p", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? P { get; set; }
		[JsonProperty("c", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? C { get; set; }
		/// <summary>
		/// Inc is a string, not a number, so a value such as "2" is written back as a JSON string.
		/// </summary>
		[JsonProperty("inc", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Inc { get; set; }
		[JsonProperty("note", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText Note { get; set; }
	}
}
