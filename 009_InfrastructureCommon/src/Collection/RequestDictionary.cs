/*
 * Dictionary of named request queues that records when it was last purged, starting from
 * DateTimeContext.UtcNow at construction.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.Common.Collection
{
    public class RequestDictionary<T> : Dictionary<string, RequestQueue<T>>
    {
        public RequestDictionary()
        {
            LastPurgedAt = DateTimeContext.UtcNow;
        }

        public DateTime LastPurgedAt { get; set; }
    }
}
