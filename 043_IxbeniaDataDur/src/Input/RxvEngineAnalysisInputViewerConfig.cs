using Newtonsoft.Json;

namespace Ixbenia.Data.Dur.Input
{
    /// <summary>
    /// Viewer settings sent with the request; the output echoes them back. Flags are nullable ints.
    /// </summary>
    public class RxvEngineAnalysisInputViewerConfig
    {
        [JsonProperty("language", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Language { get; set; }

        [JsonProperty("userName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string UserName { get; set; }

        [JsonProperty("displayPatientName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? DisplayPatientName { get; set; }

        [JsonProperty("otherAlertsCollapsed", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? OtherAlertsCollapsed { get; set; }

        [JsonProperty("showFollowUpDocumentationOption", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? ShowFollowUpDocumentationOption { get; set; }

        [JsonProperty("showClinicalServiceDocumentationOption", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? ShowClinicalServiceDocumentationOption { get; set; }
    }
}
