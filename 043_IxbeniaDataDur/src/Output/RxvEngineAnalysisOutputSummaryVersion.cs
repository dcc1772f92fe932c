/*
 * Version pair of two strings, "engine" and "data". Each is optional and kept as free text with no
 * parsing.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputSummaryVersion
    {
		[JsonProperty("engine", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Engine { get; set; }
		
		[JsonProperty("data", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Data { get; set; }
    }
}
