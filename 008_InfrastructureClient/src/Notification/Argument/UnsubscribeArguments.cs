namespace Infrastructure.Client.Notification.Argument
{
    /// <summary>
    /// Unsubscribe arguments
    /// </summary>
    public class UnsubscribeArguments
    {
        /// <summary>
        /// With no result callback, RunResultCallback returns false and no retry is requested.
        /// </summary>
        public UnsubscribeArguments(string channel) : this(new[] { channel }, null)
        {
        }

        public UnsubscribeArguments(string channel, ResultCallbackDelegate resultCallback)
            : this(new[] { channel }, resultCallback)
        {
        }

        public UnsubscribeArguments(string[] channels) : this(channels, null)
        {
        }

        public UnsubscribeArguments(string[] channels, ResultCallbackDelegate resultCallback)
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
            // A missing callback means false, the same rule as in SubscribeArguments.
            return ResultCallback != null && ResultCallback.Invoke(isSuccess, retryCount);
        }

        /// <summary>
        /// Gets topic (channel) that we wish to register on
        /// </summary>
        public string[] Channels { get; set; }

        /// <summary>
        /// Gets the result callback action, called in case a subscribe action is called or failed. 
        /// </summary>       
        protected ResultCallbackDelegate ResultCallback { get; private set; }
    }
}
