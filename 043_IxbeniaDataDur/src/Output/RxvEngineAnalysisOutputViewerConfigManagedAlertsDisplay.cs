/*
 * Display options for managed alerts: two int? flags whose keys match the same-named fields at the
 * top level of the viewer config. Each is null, and omitted, until set.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputViewerConfigManagedAlertsDisplay
    {
		[JsonProperty("showFollowUpDocumentationOption", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? ShowFollowUpDocumentationOption { get; set; }
		
		[JsonProperty("showClinicalServiceDocumentationOption", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? ShowClinicalServiceDocumentationOption { get; set; }
    }
}
