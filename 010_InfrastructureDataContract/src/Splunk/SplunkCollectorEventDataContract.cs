/*
 * Describes the event body nested inside a Splunk collector envelope. Version, machine name,
 * message and fields are required, while client and user names are optional and left out of the
 * JSON when null.
 */
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Splunk
{
    public class SplunkCollectorEventDataContract
    {
        [JsonProperty("clientname", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClientName { get; set; }

        [JsonProperty("username", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserName { get; set; }

        [JsonProperty("version", Required = Required.Always)]
        public string Version { get; set; }

        [JsonProperty("machinename", Required = Required.Always)]
        public string MachineName { get; set; }

        [JsonProperty("message", Required = Required.Always)]
        public string Message { get; set; }

        /// <summary>
        /// A null here, or in any other Required.Always string, makes Json.NET serialization throw
        /// instead of writing the value.
        /// </summary>
        [JsonProperty("fields", Required = Required.Always)]
        public SplunkCollectorFieldsDataContract Fields { get; set; }
    }
}
