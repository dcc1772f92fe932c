/*
 * Maps a wrapper around one array of vsManagedAlerts entries, which stays null when the key is
 * missing.
 */
using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputProfileManagedAlerts
	{
		[JsonProperty("vsManagedAlerts", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputProfileManagedAlertsVsManagedAlerts[] VsManagedAlerts { get; set; }
	}
}
