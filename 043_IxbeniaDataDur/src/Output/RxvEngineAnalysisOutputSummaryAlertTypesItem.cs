/*
 * Alert type entry pairing an int? count with a description of the output localized-text type.
 * Either may be absent, which leaves it null.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputSummaryAlertTypesItem
    {
        [JsonProperty("count", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }
		
		[JsonProperty("description", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputLocalizedText Description { get; set; }
    }
}
