/*
 * Json.NET wrapper around the "vsManagedAlerts" array. The key may be absent, which leaves the
 * array null, but it may not be null.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
	public class RxvEngineAnalysisInputProfileManagedAlerts
	{
		[JsonProperty("vsManagedAlerts", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisInputProfileManagedAlertsVsManagedAlerts[] VsManagedAlerts { get; set; }
	}
}
