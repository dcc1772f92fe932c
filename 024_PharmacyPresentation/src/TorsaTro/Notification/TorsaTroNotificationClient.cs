using System;
using System.Net;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.TorsaTro.Notification
{
    /// <summary>
    /// Bridges the notification service to the application's event bus. It subscribes to
    /// pending-transaction notifications for the current tenant and republishes each one as a
    /// TorsaTroPendingTransactionCountEvent.
    /// </summary>
    public class TorsaTroNotificationClient : ITorsaTroNotificationClient
    {
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private readonly Lazy<IUserContextManager> _userContextManagerFactory;
        private readonly Lazy<INotificationClient> _notificationClient;
        private readonly Lazy<IEventManager> _eventManager;

        private IApplicationLogger ApplicationLogger => _applicationLogger.Value;
        private IUserContextManager UserContextManager => _userContextManagerFactory.Value;
        private INotificationClient NotificationClient => _notificationClient.Value;
        private IEventManager EventManager => _eventManager.Value;

        /// <summary>
        /// Every dependency is wrapped in Lazy, so nothing is resolved until it is first used. Each
        /// factory runs at most once per instance.
        /// </summary>
        public TorsaTroNotificationClient(Func<INotificationClient> notificationClientFactory, Func<IEventManager> eventManagerFactory, Func<IApplicationLogger> applicationLogger, Func<IUserContextManager> userContextManagerFactory)
        {
            _notificationClient = new Lazy<INotificationClient>(notificationClientFactory);
            _eventManager = new Lazy<IEventManager>(eventManagerFactory);
            _userContextManagerFactory = new Lazy<IUserContextManager>(userContextManagerFactory);
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
        }

        /// <summary>
        /// Connects only when not already connected, so several callers can share one client. The
        /// topic is built from the current user's tenant, e.g. tenant 42 gives "/42/TorsaTro".
        /// UserContextManager.Current must therefore be set before this runs.
        /// </summary>
        public void Initialize()
        {
            if (!NotificationClient.IsConnected)
                NotificationClient.Connect(new ConnectionArguments(ExceptionCallback, null));

            NotificationClient.Subscribe(new SubscribeArguments<TorsaTroPendingTransactionNotificationDataContract>(string.Format("/{0}/TorsaTro", UserContextManager.Current.TenantId), ProcessNotification));
        }

        /// <summary>
        /// Copies only Category and Count onto the event, so subscribers never see the notification
        /// contract itself.
        /// </summary>
        private void ProcessNotification(TorsaTroPendingTransactionNotificationDataContract notification)
        {
            EventManager.Publish(new TorsaTroPendingTransactionCountEvent
            {
                Category = notification.Category,
                Count = notification.Count
            });
        }

        /// <summary>
        /// A WebException whose message contains "underlying connection was closed" is dropped
        /// without logging. Every other error is logged with the current user context. The message
        /// check is case-insensitive.
        /// </summary>
        private void ExceptionCallback(string s,NotificationError error)
        {
            if (error.Exception is WebException && error.Exception.Message.ToLower().Contains("underlying connection was closed"))
                return;

            ApplicationLogger.LogError(error.Exception, ErrorCode.NotificationProcessingError, UserContextManager.Current);
        }
    }
}
