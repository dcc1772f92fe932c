/*
 * Preprocess change entry with id, target and source strings, plus French and English text held as
 * two flat string fields. The JSON therefore has "fr" and "en" directly beside "id" rather than
 * under a nested localized-text object.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputSummaryPreprocessChange
    {
		[JsonProperty("id", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }
		
		[JsonProperty("target", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Target { get; set; }
		
		[JsonProperty("source", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Source { get; set; }
		
		[JsonProperty("fr", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Fr { get; set; }
		
		[JsonProperty("en", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string En { get; set; }
    }
}
