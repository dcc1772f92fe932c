/*
 * Maps an excipients item as a wrapper around one array of source entries, which may be absent,
 * empty or filled.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileExcipientsItem
	{
		[JsonProperty("source", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileExcipientsSource[] Source { get; set; }
	}
}
