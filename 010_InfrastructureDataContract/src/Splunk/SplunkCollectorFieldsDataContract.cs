/*
 * Holds the custom fields attached to each collector event. Log id, severity and error code are
 * always written; stack trace, site and operating-system details are dropped from the JSON when
 * null.
 */
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Splunk
{
    public class SplunkCollectorFieldsDataContract
    {
        /// <summary>
        /// Being a Guid, this always has a value, so the required check cannot fail; an unset id
        /// serializes as the all-zero Guid.
        /// </summary>
        [JsonProperty("logid", Required = Required.Always)]
        public System.Guid LogId { get; set; }
        [JsonProperty("severity", Required = Required.Always)]
        public string Severity { get; set; }
        [JsonProperty("stacktrace", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StackTrace { get; set; }
        [JsonProperty("site", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Site { get; set; }
        /// <summary>
        /// Being an int, this always satisfies Required.Always, so an unset code is written as 0.
        /// </summary>
        [JsonProperty("errorcode", Required = Required.Always)]
        public int ErrorCode { get; set; }
        [JsonProperty("operatingsysteminformation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OperatingSystemInformation { get; set; }
    }
}
