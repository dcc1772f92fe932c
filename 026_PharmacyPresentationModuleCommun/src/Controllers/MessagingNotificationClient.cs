/*
 * Subscribes to one tenant-and-mailbox channel on a notification client and turns each incoming
 * PublishNotificationRequest into a typed payload for a single stored callback.
 * SubscribeToSecureMessagingNotification stores that callback, binds a connect handler and
 * subscribes to the channel. After every successful connect, the handler reports an update of the
 * inbox folder so the receiver can refresh. Incoming notifications carry JSON payloads, which are
 * deserialized by notification type. The notification client, logger and user context manager come
 * from factories and are only created on first use.
 */
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Communication.Common;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.NotificationDataContract;
using NotificationDataContract = Infrastructure.DataContract.Messaging.NotificationDataContract;
using Newtonsoft.Json;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using System;

namespace Pharmacy.Presentation.Module.Communications.Controllers
{
    public class MessagingNotificationClient : IMessagingNotificationClient
    {
        /// <summary>
        /// Holds the one receiver for all events. Each subscribe call replaces it, and until the
        /// first call it is null, so both handlers do nothing.
        /// </summary>
        private Action<MessagingNotificationType, object> _handleMessageDataCallback;

        /// <summary>
        /// Each Lazy runs its factory once, on the first access to Value, and returns that same
        /// instance afterwards.
        /// </summary>
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private readonly Lazy<IUserContextManager> _userContextManagerFactory;
        private readonly Lazy<INotificationClient> _notificationClient;

        /// <summary>
        /// Builds the channel path from tenant and mailbox. For example, tenant 7 and mailbox
        /// "desk1" give "/7/SecureMessaging/desk1". Null, empty or whitespace mailbox names throw
        /// ArgumentException.
        /// </summary>
        private static string GetChannelName(long tenantId, string mailBoxUsername)
        {
            if (string.IsNullOrWhiteSpace(mailBoxUsername))
            {
                throw new ArgumentException("mailBoxUsername is null");
            }
            return string.Format("/{0}/SecureMessaging/{1}", tenantId, mailBoxUsername);
        }

        private IApplicationLogger ApplicationLogger
        {
            get { return _applicationLogger.Value; }
        }

        private IUserContextManager UserContextManager
        {
            get { return _userContextManagerFactory.Value; }
        }

        private INotificationClient NotificationClient
        {
            get { return _notificationClient.Value; }
        }

        #region IMessagingNotificationClient Implementation

        /// <summary>
        /// Reading this creates the notification client if nothing has touched it yet.
        /// </summary>
        public bool IsConnected
        {
            get { return NotificationClient.IsConnected; }
        }

        #endregion

        /// <summary>
        /// Only wraps the factories; nothing is resolved until a property first reads it.
        /// </summary>
        public MessagingNotificationClient(Func<INotificationClient> notificationClientFactory, Func<IApplicationLogger> applicationLogger, Func<IUserContextManager> userContextManagerFactory)
        {
            _notificationClient = new Lazy<INotificationClient>(notificationClientFactory);
            _userContextManagerFactory = new Lazy<IUserContextManager>(userContextManagerFactory);
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
        }

        #region IMessagingNotificationClient Implementation

        public void SubscribeToSecureMessagingNotification(int tenantId, string mailBoxUsername, Action<MessagingNotificationType, object> handleMessageDataCallback)
        {
            // Stored first so that a connect or a notification arriving right after binding
            // already finds the callback.
            _handleMessageDataCallback = handleMessageDataCallback;
            NotificationClient.BindOnConnectSuccess(new BindConnectArguments(OnConnectCallback));
            // A blank mailbox name throws from GetChannelName at this point, after the connect
            // handler is already bound and the callback stored.
            NotificationClient.Subscribe(new SubscribeArguments<PublishNotificationRequest>(GetChannelName(tenantId, mailBoxUsername), Callback));
        }

        /// <summary>
        /// Sends a synthetic UpdateFolder event for the inbox after each successful connect, so the
        /// receiver reloads it without waiting for a server event.
        /// </summary>
        private void OnConnectCallback()
        {
            if (_handleMessageDataCallback != null)
            {
                NotificationDataContract.UpdateFolderDataContract updateFolderData = new NotificationDataContract.UpdateFolderDataContract()
                {
                    Folder = SystemFolder.InboxFolderName
                };
                _handleMessageDataCallback(MessagingNotificationType.UpdateFolder, updateFolderData);
            }
        }

        /// <summary>
        /// The receiver gets the payload as object and must cast it according to the notification
        /// type passed alongside it.
        /// </summary>
        private void Callback(PublishNotificationRequest messagingNotification)
        {
            if (_handleMessageDataCallback != null)
            {
                switch (messagingNotification.MessagingNotificationType)
                {
                    case (MessagingNotificationType.NewMessage):
                        {
                            NotificationDataContract.NewMessageDataContract newMessageData = JsonConvert.DeserializeObject<NotificationDataContract.NewMessageDataContract>(messagingNotification.Payload);
                            _handleMessageDataCallback(messagingNotification.MessagingNotificationType, newMessageData);
                            break;
                        }
                    case (MessagingNotificationType.UpdateFolder):
                        {
                            NotificationDataContract.UpdateFolderDataContract updateFolderData = JsonConvert.DeserializeObject<NotificationDataContract.UpdateFolderDataContract>(messagingNotification.Payload);
                            _handleMessageDataCallback(messagingNotification.MessagingNotificationType, updateFolderData);
                            break;
                        }
                    case (MessagingNotificationType.FlagsChanged):
                        {
                            NotificationDataContract.FlagsChangedDataContract flagsChangedData = JsonConvert.DeserializeObject<NotificationDataContract.FlagsChangedDataContract>(messagingNotification.Payload);
                            _handleMessageDataCallback(messagingNotification.MessagingNotificationType, flagsChangedData);
                            break;
                        }
                    case(MessagingNotificationType.IdleConnectedChanged):
                        {
                            NotificationDataContract.IdleConnectedChangedDataContract idleConnectedChangedData = JsonConvert.DeserializeObject<NotificationDataContract.IdleConnectedChangedDataContract>(messagingNotification.Payload);
                            _handleMessageDataCallback(messagingNotification.MessagingNotificationType, idleConnectedChangedData);
                            break;
                        }
                    // Any other notification type is dropped without calling the receiver.
                    default:
                        {
                            break;
                        }
                }
            }

        }

        #endregion
    }

}
