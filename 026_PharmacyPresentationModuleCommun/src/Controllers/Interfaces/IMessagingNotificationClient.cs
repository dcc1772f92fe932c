/*
 * Contract for subscribing to push notifications for one mailbox within a tenant; each event
 * reaches the callback as a type plus a payload object.
 */
using System;

using Infrastructure.DataContract.Messaging;

namespace Pharmacy.Presentation.Module.Communications.Controllers.Interfaces
{
    public interface IMessagingNotificationClient
    {
        bool IsConnected { get; }
        void SubscribeToSecureMessagingNotification(int tenantId, string mailBoxUsername, Action<MessagingNotificationType, object> handleMessageDataCallback);
    }
}
