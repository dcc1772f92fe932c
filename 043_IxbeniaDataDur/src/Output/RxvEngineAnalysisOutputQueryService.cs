/*
 * Service section of the query, nesting the alerts filter list and the service config object
 * beside three scalar fields. All five are optional: unset ones stay null and are not written, and
 * a JSON null for any of them is rejected when reading.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputQueryService
    {
		[JsonProperty("userType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? UserType { get; set; }
		
		[JsonProperty("analysisMode", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? AnalysisMode { get; set; }
		
		[JsonProperty("alertsFilter", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputQueryServiceAlertsFilter[] AlertsFilter { get; set; }
		
		[JsonProperty("config", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputQueryServiceConfig Config { get; set; }
		
		[JsonProperty("id", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }
    }
}
