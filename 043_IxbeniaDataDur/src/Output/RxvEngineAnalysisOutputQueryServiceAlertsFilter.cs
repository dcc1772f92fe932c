/*
 * One alerts filter entry holding a group string and a unit string. Both are optional and kept as
 * given, with no checks here.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputQueryServiceAlertsFilter
    {
		[JsonProperty("filterGroup", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string FilterGroup { get; set; }
		
		[JsonProperty("filterUnit", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string FilterUnit { get; set; }
    }
}
