using System;

using Newtonsoft.Json;

namespace Infrastructure.Client.Notification.Argument
{
    /// <summary>
    /// Subscribe arguments
    /// </summary>
    public class SubscribeArguments
    {
        /// <summary>
        /// Wraps the single channel in a one-element array and passes no result callback, so
        /// RunResultCallback returns false.
        /// </summary>
        public SubscribeArguments(string channel, Action<string, string> subscribeCallback)
            : this(new[] { channel }, null, subscribeCallback)
        {
        }

        public SubscribeArguments(string channel, ResultCallbackDelegate resultCallback, Action<string, string> subscribeCallback)
            : this(new[] { channel }, resultCallback, subscribeCallback)
        {
        }

        public SubscribeArguments(string[] channels, Action<string, string> subscribeCallback)
            : this(channels, null, subscribeCallback)
        {
        }

        /// <summary>
        /// The public entry point that all the non-generic overloads reach; it stores the raw
        /// (channel, json) callback.
        /// </summary>
        public SubscribeArguments(string[] channels, ResultCallbackDelegate resultCallback, Action<string, string> subscribeCallback)
            : this(channels, resultCallback)
        {
            SubscribeCallback = subscribeCallback;
        }

        /// <summary>
        /// Only stores channels and the result callback, so that derived types can supply their own
        /// typed subscribe callback.
        /// </summary>
        protected SubscribeArguments(string[] channels, ResultCallbackDelegate resultCallback)
        {
            Channels = channels;
            ResultCallback = resultCallback;
        }

        /// <summary>
        /// Run of the result callback of the subscribe
        /// </summary>
        /// <param name="isSuccess">indicator of the result of the subscribe</param>
        /// <param name="retryCount">retry count</param>
        /// <returns>Indicator of the retry</returns>
        public bool RunResultCallback(bool isSuccess, int retryCount)
        {
            // A missing result callback counts as "do not retry", so this returns false.
            return ResultCallback != null && ResultCallback.Invoke(isSuccess, retryCount);
        }

        /// <summary>
        /// Run of the subscribe callback, to be use by notification client, after subscription
        /// </summary>
        /// <param name="channel">single channel who's called back</param>
        /// <param name="jsonData">data to pass</param>
        public virtual void RunSubscribeCallback(string channel, string jsonData)
        {
            // With no callback set, the notification is silently dropped.
            if (SubscribeCallback != null)
            {
                SubscribeCallback(channel, jsonData);
            }
        }

        /// <summary>
        /// Gets the result callback action, called in case a subscribe action is called or failed. 
        /// </summary>
        protected ResultCallbackDelegate ResultCallback { get; private set; }

        /// <summary>
        /// Gets the subscribe callback action, callaed in case a subscribe succeed. 
        /// </summary>
        protected Action<string, string> SubscribeCallback { get; private set; }

        /// <summary>
        /// Gets topic (channel) that we wish to register on
        /// </summary>
        public string[] Channels { get; private set; }
    }

    /// <summary>
    /// Subscribe arguments of given data type
    /// </summary>
    /// <typeparam name="TType">Data type of what is published</typeparam>
    public class SubscribeArguments<TType> : SubscribeArguments
    {
        /// <summary>
        /// Hides the base raw-string callback, so for this type the base SubscribeCallback stays
        /// null.
        /// </summary>
        protected new Action<TType> SubscribeCallback { get; private set; }

        public SubscribeArguments(string channel, Action<TType> successCallback)
            : this(new[] { channel }, null, successCallback)
        {
        }

        public SubscribeArguments(string channel, ResultCallbackDelegate resultCallback, Action<TType> subscribeCallback)
            : this(new[] { channel }, resultCallback, subscribeCallback)
        {
        }

        public SubscribeArguments(string[] channels, Action<TType> successCallback)
            : this(channels, null, successCallback)
        {
        }

        public SubscribeArguments(string[] channels, ResultCallbackDelegate resultCallback, Action<TType> subscribeCallback)
            : base(channels, resultCallback)
        {
            SubscribeCallback = subscribeCallback;
        }

        /// <summary>
        /// Deserializes the payload to TType before calling the typed callback; the base raw-string
        /// callback is never invoked here.
        /// </summary>
        public override void RunSubscribeCallback(string channel, string jsonData)
        {
            try
            {
                // TypeNameHandling.None ignores any type names embedded in the payload, so the
                // JSON cannot choose which type gets created.
                var data = JsonConvert.DeserializeObject<TType>(jsonData, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None
                });

                if (SubscribeCallback != null)
                {
                    SubscribeCallback(data);
                }
            }
            catch (Exception ex)
            {
                // Failures thrown by the callback itself are also wrapped here, and the message
                // includes the full payload.
                throw new Exception("Json DeserializeObject error, Chanel:" + channel + ", JsonData:" + jsonData + ", Message:" + ex.Message, ex);
            }
        }
    }
}
