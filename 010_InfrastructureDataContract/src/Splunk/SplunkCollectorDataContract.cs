/*
 * Shapes the outer JSON envelope for a post to the Splunk collector, using lower-case Json.NET
 * property names. Every property is marked required, and the nested event body comes from
 * SplunkCollectorEventDataContract.
 */
using System;
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Splunk
{
    public class SplunkCollectorDataContract
    {
        [JsonProperty("time", Required = Required.Always)]
        public long Time
        {
            // Recomputed on every read as whole UTC seconds since the Unix epoch, with the
            // fraction cut by the cast. The value therefore reflects serialization time, not the
            // time the event was built.
            get => (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        [JsonProperty("sourcetype", Required = Required.Always)]
        public string SourceType
        {
            // Constant value with no setter, so every envelope carries the same source type.
            get => "Cyvivex Application";
        }

        [JsonProperty("source", Required = Required.Always)]
        public string Source { get; set; }

        [JsonProperty("host", Required = Required.Always)]
        public string Host { get; set; }

        [JsonProperty("index", Required = Required.Always)]
        public string Index { get; set; }

        [JsonProperty("event", Required = Required.Always)]
        public SplunkCollectorEventDataContract Event { get; set; }
    }
}
