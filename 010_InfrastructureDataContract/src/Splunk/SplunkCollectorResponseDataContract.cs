/*
 * Models the JSON reply from the Splunk collector. The static Deserialize turns a raw response
 * body into an instance.
 */
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Splunk
{
    public class SplunkCollectorResponseDataContract
    {
        [JsonProperty("text", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }

        /// <summary>
        /// NullValueHandling has no effect on value types, so a reply without a code leaves 0,
        /// which looks the same as a real code of 0.
        /// </summary>
        [JsonProperty("code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Code { get; set; }

        /// <summary>
        /// As with Code, a reply without an ackId leaves the default 0.
        /// </summary>
        [JsonProperty("ackId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long AckId { get; set; }

        /// <summary>
        /// Deserializes Json to SplunkCollectorResponseDataContract, or returns null if Json is null or empty
        /// </summary>
        public static SplunkCollectorResponseDataContract Deserialize(string json)
        {
            // A null or empty body returns null without reaching Json.NET, but whitespace-only
            // text is still passed to the parser.
            if(string.IsNullOrEmpty(json))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<SplunkCollectorResponseDataContract>(json);
        }
    }
}
