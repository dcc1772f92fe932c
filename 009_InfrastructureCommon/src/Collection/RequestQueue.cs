/*
 * FIFO queue that also carries a last-access time and an Idle or Processing state.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Enums;

namespace Infrastructure.Common.Collection
{
    public class RequestQueue<T> : Queue<T>
    {
        public DateTime LastAccessed { get; set; }
        public RequestQueueState State { get; set; }
    }
}
