/*
 * Query configuration whose integer options are int?, so an unset option stays null and is dropped
 * from output. "zone" maps to a string array and may hold several values.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputQueryConfig
    {
		[JsonProperty("mode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? Mode { get; set; }
		
		[JsonProperty("includeProcessingTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? IncludeProcessingTime { get; set; }
		
		[JsonProperty("zone", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string[] Zone { get; set; }
    }
}
