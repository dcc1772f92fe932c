/*
 * Maps a Gen item as a wrapper around one array of source entries.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileGenItem
	{
		[JsonProperty("source", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileGenSource[] Source { get; set; }
	}
}
