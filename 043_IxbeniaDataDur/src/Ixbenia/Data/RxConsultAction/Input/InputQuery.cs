/*
 * Describes the query part of a request: a required config listing zones and a required service
 * with an id and optional settings. Newtonsoft.Json enforces the Required.Always members on
 * deserialization, and NullValueHandling.Ignore leaves unset optional members out when writing.
 */
namespace Ixbenia.Data.RxConsultAction.Input
{
    using Newtonsoft.Json;

    public class RxConsultActionInputQuery
    {
        [JsonProperty("config", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputQueryConfig Config { get; set; }

        [JsonProperty("service", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputQueryService Service { get; set; }
    }

    public class RxConsultActionInputQueryConfig
    {
        /// <summary>
        /// Zone must be present and non-null, but an empty array [] still passes. Nothing here
        /// checks the element values.
        /// </summary>
        [JsonProperty("zone", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string[] Zone { get; set; }
    }

    public class RxConsultActionInputQueryService
    {
        /// <summary>
        /// Id is the only required member of the service. Config and AdditionalServiceData may be
        /// absent and then stay null.
        /// </summary>
        [JsonProperty("id", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("config", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputQueryServiceConfig Config { get; set; }

        [JsonProperty("additionalServiceData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputQueryServiceAdditionalServiceData AdditionalServiceData { get; set; }
    }

    /// <summary>
    /// ServiceDate is kept as text with no parsing, and SavedServiceData is a nested object left
    /// null when absent.
    /// </summary>
    public class RxConsultActionInputQueryServiceAdditionalServiceData
    {
        [JsonProperty("serviceDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceDate { get; set; }

        [JsonProperty("savedServiceData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RxConsultActionInputQueryServiceAdditionalServiceDataSavedServiceData SavedServiceData { get; set; }
    }

    /// <summary>
    /// IncludeErrorCodes and AlertInterventionMode are nullable ints, so an absent member stays
    /// null and is omitted again on output rather than written as 0.
    /// </summary>
    public class RxConsultActionInputQueryServiceConfig
    {
        [JsonProperty("includeErrorCodes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? IncludeErrorCodes { get; set; }

        [JsonProperty("alertInterventionMode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? AlertInterventionMode { get; set; }

        [JsonProperty("requestedServiceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RequestedServiceId { get; set; }
    }
}
