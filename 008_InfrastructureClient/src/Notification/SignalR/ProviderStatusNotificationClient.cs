/*
 * A SignalR client for the ProviderStatusHub that sends and requests provider status. Its hub URL
 * comes from the NotificationUrl property rather than app settings, so that property must be set
 * before the URL is requested. Both operations return silently, with no error or callback, while
 * the client is not connected.
 */
using System;
using Infrastructure.Common;
using Infrastructure.Common.Interfaces;
using Infrastructure.SignalRClient;
using Microsoft.AspNet.SignalR.Client;

namespace Infrastructure.Client.Notification.SignalR
{
    public class ProviderStatusNotificationClient : SignalRNotificationClient, IProviderStatusNotificationClient
    {
        public ProviderStatusNotificationClient(IServiceCredentialProvider serviceCredentialProvider) : base(serviceCredentialProvider)
        {
        }

        /// <summary>
        /// A null or empty NotificationUrl throws ArgumentException; otherwise "/signalr" is
        /// appended to it.
        /// </summary>
        protected override string GetNotificationUrl()
        {
            if (string.IsNullOrEmpty(NotificationUrl))
            {
                throw new ArgumentException("Invalid notification configuration.", "NotificationUrl");
            }
            return NotificationUrl + "/signalr";
        }

        protected override void HookMessageReception(IHubProxy hubProxy)
        {
            base.HookMessageReception(hubProxy);
        }

        /// <summary>
        /// When disconnected the data is dropped; otherwise it goes to the hub method as its single
        /// argument.
        /// </summary>
        public void PublishProviderStatusChange(string providersData)
        {
            if (!IsConnected)
            {
                return;
            }
                
            _hubProxy.Invoke(SignalRCommands.PublishProviderStatusChange.ToString(), new[] { providersData });
        }

        public void RequestProviderStatus()
        {
            if (!IsConnected)
            {
                return;
            }
            _hubProxy.Invoke(SignalRCommands.RequestProviderStatus.ToString());
        }

        public string NotificationUrl { get; set; }

        protected override string GetHubName()
        {
            return "ProviderStatusHub";
        }

        Guid INotificationClient.ClientId => ClientId;

        bool INotificationClient.IsConnected => IsConnected;
    }
}
