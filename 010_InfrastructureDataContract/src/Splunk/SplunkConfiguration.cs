/*
 * Plain holder of the collector URL and index. Clone returns a new instance carrying both values,
 * so callers can change the copy independently.
 */
using System;

namespace Infrastructure.DataContract.Splunk
{
    public class SplunkConfiguration : ICloneable
    {
        public string Url { get; set; }
        public string Index { get; set; }

        public object Clone()
        {
            return new SplunkConfiguration
            {
                Url = this.Url,
                Index = this.Index
            };
        }
    }
}
