/*
 * Viewer settings object: language and user name strings, several int? switches, a nested
 * managed-alerts display block and an output block holding destinations. Unset parts stay null and
 * are dropped when written.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputViewerConfig
	{
		[JsonProperty("language", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Language { get; set; }
		
		[JsonProperty("userName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string UserName { get; set; }
		
		/// <summary>
		/// DisplayPatientName and OtherAlertsCollapsed are int? rather than bool. These switches
		/// travel as JSON numbers, and null means not set, which is distinct from 0.
		/// </summary>
		[JsonProperty("displayPatientName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? DisplayPatientName { get; set; }
		
		[JsonProperty("otherAlertsCollapsed", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? OtherAlertsCollapsed { get; set; }
		
		[JsonProperty("managedAlertsDisplay", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputViewerConfigManagedAlertsDisplay ManagedAlertsDisplay { get; set; }
		
		/// <summary>
		/// These two show options use the same keys as the ones inside ManagedAlertsDisplay. The
		/// two levels are separate properties, and this class never copies one to the other.
		/// </summary>
		[JsonProperty("showFollowUpDocumentationOption", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? ShowFollowUpDocumentationOption { get; set; }
		
		[JsonProperty("showClinicalServiceDocumentationOption", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? ShowClinicalServiceDocumentationOption { get; set; }
		
		/// <summary>
		/// Typed as the destinations wrapper class, so "output" holds the "destinations" list.
		/// </summary>
		[JsonProperty("output", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputViewerConfigOutput Output { get; set; }
	}
}
