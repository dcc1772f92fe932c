/*
 * Error entry with a source, a code, an int? level and a localized message. Code is a string, not
 * a number, so any letters or leading zeros in it are kept exactly as sent.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputSummaryError
    {
		[JsonProperty("source", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Source { get; set; }
		
		[JsonProperty("code", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Code { get; set; }
		
		[JsonProperty("level", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Level { get; set; }
		
		[JsonProperty("message", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText Message { get; set; }
    }
}
