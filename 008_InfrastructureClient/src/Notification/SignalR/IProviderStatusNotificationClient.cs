using System;

namespace Infrastructure.Client.Notification.SignalR
{
    /// <summary>
    /// Provider status manager, used for communication with Provider Status realtime server
    /// </summary>
    public interface IProviderStatusNotificationClient : INotificationClient, IDisposable
    {
        /// <summary>
        /// Set before connecting.
        /// </summary>
        string NotificationUrl { get; set; }

        void RequestProviderStatus();

        void PublishProviderStatusChange(string providersData);
    }
}
