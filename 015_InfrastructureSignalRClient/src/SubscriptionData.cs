/*
 * Pairs a channel with the callback for its messages. RunSubscribeCallback passes the channel and
 * JSON payload on to the callback, and does nothing when the callback is null.
 */
using System;
using System.Collections.Concurrent;

namespace Infrastructure.SignalRClient
{
    public class SubscriptionData
    {
        public SubscriptionData(string channel, Action<string, string> callback)
        {
            Channel = channel;
            SubscriptionCallback = callback;

        }

        public string Channel { get; set; }

        public Action<string, string> SubscriptionCallback { get; set; }

        public virtual void RunSubscribeCallback(string channel, string jsonData)
        {
            if (SubscriptionCallback != null)
                SubscriptionCallback(channel, jsonData);
        }
    }
}
