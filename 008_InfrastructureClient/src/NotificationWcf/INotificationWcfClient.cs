/*
 * Queues a payload for a channel to be sent later; disposable.
 */
using System;

namespace Infrastructure.Client.NotificationWcf
{
    public interface INotificationWcfClient : IDisposable
    {
        void QueueDispatchNotification(string channel, string payload);
    }
}
