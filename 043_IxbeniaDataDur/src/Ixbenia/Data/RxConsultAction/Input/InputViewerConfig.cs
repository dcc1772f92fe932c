/*
 * Describes viewer settings in JSON: language, output destinations, which services to display, and
 * optional actions. RxConsultActionInputViewerConfigServicesDisplay can be built by
 * Newtonsoft.Json through its parameterless constructor, or in code from a mode and a
 * semicolon-separated id list, which it splits into one service entry per segment. Required.Always
 * members must be present and non-null on deserialization, and NullValueHandling.Ignore omits
 * unset optional members on output.
 */
namespace Ixbenia.Data.RxConsultAction.Input
{
    using System;
    using System.Linq;

    using Newtonsoft.Json;

    /// <summary>
    /// Language and Output are required. The other members are optional, with HideSaveButton and
    /// FollowupInterfaceInfo held as nullable ints.
    /// </summary>
    public class RxConsultActionInputViewerConfig
    {
        [JsonProperty("language", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Language { get; set; }

        [JsonProperty("userName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserName { get; set; }

        [JsonProperty("followupInterfaceInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? FollowupInterfaceInfo { get; set; }

        [JsonProperty("output", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputViewerConfigOutput Output { get; set; }

        [JsonProperty("servicesDisplay", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputViewerConfigServicesDisplay ServicesDisplay { get; set; }

        [JsonProperty("hideSaveButton", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? HideSaveButton { get; set; }

        [JsonProperty("actions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputViewerConfigActions Actions { get; set; }
    }

    public class RxConsultActionInputViewerConfigServicesDisplayService
    {
        [JsonProperty("serviceId", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceId { get; set; }
    }

    public class RxConsultActionInputViewerConfigServicesDisplay
    {
        /// <summary>
        /// The JsonConstructor attribute makes Newtonsoft.Json create the object with this empty
        /// constructor and then fill Mode and Destinations from properties, instead of using the
        /// (int, string) overload.
        /// </summary>
        [JsonConstructor]
        public RxConsultActionInputViewerConfigServicesDisplay()
        {
        }

        /// <summary>
        /// Builds the display list from text: null, empty or whitespace input gives an empty array,
        /// so Destinations is never null after this constructor.
        /// </summary>
        public RxConsultActionInputViewerConfigServicesDisplay(int mode, string serviceIds)
        {
            this.Mode = mode;
            if (string.IsNullOrWhiteSpace(serviceIds))
            {
                this.Destinations = new RxConsultActionInputViewerConfigServicesDisplayService[0];
            }
            else
            {
                // Split keeps empty and untrimmed segments: "a;b" gives two services, "a;;b" gives
                // three with an empty ServiceId in the middle, and " a" keeps its leading space.
                string[] ids = serviceIds.Split(';');
                this.Destinations = ids.Select(i => new RxConsultActionInputViewerConfigServicesDisplayService {ServiceId = i}).ToArray();
            }
        }

        [JsonProperty("mode", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Mode { get; set; }

        /// <summary>
        /// The JSON name is "services" while the property is Destinations. Required.Always makes
        /// deserialization reject a missing or null services member.
        /// </summary>
        [JsonProperty("services", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputViewerConfigServicesDisplayService[] Destinations { get; set; }
    }

    public class RxConsultActionInputViewerConfigOutput
    {
        /// <summary>
        /// Destinations is required, but an empty array is accepted.
        /// </summary>
        [JsonProperty("destinations", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputViewerConfigOutputDestination[] Destinations { get; set; }
    }

    public class RxConsultActionInputViewerConfigOutputDestination
    {
        [JsonProperty("type", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        [JsonProperty("isCritical", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? IsCritical { get; set; }

        /// <summary>
        /// Options is required on every destination, and its Target must be present too.
        /// </summary>
        [JsonProperty("options", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputViewerConfigOutputDestinationOptions Options { get; set; }
    }

    public class RxConsultActionInputViewerConfigOutputDestinationOptions
    {
        [JsonProperty("target", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Target { get; set; }

        /// <summary>
        /// UserData is typed object, so Newtonsoft.Json fills it with a JObject, a JArray or a
        /// primitive value, depending on the JSON.
        /// </summary>
        [JsonProperty("userData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object UserData { get; set; }
    }
}
