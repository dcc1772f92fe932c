using System;

namespace Infrastructure.Client.Notification.Argument
{
    /// <summary>
    /// Publish arguments
    /// </summary>
    public class PublishArguments
    {
        /// <summary>
        /// The channel and JSON are stored exactly as given, with no check for null or empty
        /// values; callbacks and Synchronous are set separately through their properties.
        /// </summary>
        public PublishArguments(string channel, string jsonData)
        {
            Channel = channel;
            Json = jsonData;
        }

        /// <summary>
        /// Gets or sets a value indicating whether synchronous mode is activated
        /// </summary>
        public bool Synchronous { get; set; }

        /// <summary>
        /// Gets or sets the failure callback, called in case a publish action fails. 
        /// </summary>
        public Action<Exception> FailureCallback { get; set; }

        /// <summary>
        /// Gets or sets the success callback action, called in case a publish action succeed. 
        /// </summary>
        public Action<string> SuccessCallback { get; set; }

        /// <summary>
        /// Gets or sets a topic (channel) that we wish to register on
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// Gets or sets json data, to publish encoded on Json
        /// </summary>
        public string Json { get; set; }
    }
}
