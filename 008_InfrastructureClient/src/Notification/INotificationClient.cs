using System;

using Infrastructure.Client.Notification.Argument;

namespace Infrastructure.Client.Notification
{
    /// <summary>
    /// Notification manager, used to communication with realtime server
    /// </summary>
    public interface INotificationClient : IDisposable
    {
        /// <summary>
        /// Gets the client identifier
        /// </summary>
        Guid ClientId { get; }

        /// <summary>
        /// Gets or sets a value indicating whether client is connected or not
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Connect to notification server
        /// </summary>
        /// <param name="connectArguments">Argument of the connection</param>
        void Connect(ConnectionArguments connectArguments);

        /// <summary>
        /// Disconnect from notification server
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Publish a message
        /// </summary>
        /// <param name="publishArguments">Argument of the publish with all required data</param>
        void Publish(PublishArguments publishArguments);

        /// <summary>
        /// Subscription attributes
        /// </summary>
        /// <param name="subscribeArguments">Argument of the subscribe with all required data</param>
        /// <returns>True if subscribe well done</returns>
        bool Subscribe(SubscribeArguments subscribeArguments);

        /// <summary>
        /// Unscubscribe attributes
        /// </summary>
        /// <param name="unsubscribeArguments">Argument of the unsubscribe</param>
        /// <returns>True if unscubscribed</returns>
        bool Unsubscribe(UnsubscribeArguments unsubscribeArguments);

        /// <summary>
        /// Subscribe topic, do not wait any responses from the server
        /// </summary>
        /// <param name="subscribeArguments">Argument of the subscribe with all required data</param>
        void SubscribeAsync(SubscribeArguments subscribeArguments);

        /// <summary>
        /// Unsubscribe topic, do not wait any responses from the server
        /// </summary>
        /// <param name="unsubscribeArguments">Argument of the unscubscribe</param>
        void UnsubscribeAsync(UnsubscribeArguments unsubscribeArguments);

        /// <summary>
        /// Bind sucessful connection
        /// </summary>
        /// <param name="connectArguments">Argument of the connect event</param>
        void BindOnConnectSuccess(BindConnectArguments connectArguments);
    }
}
