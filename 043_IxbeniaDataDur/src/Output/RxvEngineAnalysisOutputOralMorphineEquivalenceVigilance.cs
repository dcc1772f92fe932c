/*
 * Maps a JSON object: a decimal value, the basis entries behind it and the excluded entries.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputOralMorphineEquivalenceVigilance
	{
		/// <summary>
		/// A missing key leaves this null, an explicit JSON null throws on read under
		/// Required.DisallowNull, and a null is dropped on write.
		/// </summary>
		[JsonProperty("value", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Value { get; set; }
		[JsonProperty("basis", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputOralMorphineEquivalenceVigilanceBasis[] Basis { get; set; }
		[JsonProperty("excluded", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputOralMorphineEquivalenceVigilanceExcluded[] Excluded { get; set; }
	}
}
