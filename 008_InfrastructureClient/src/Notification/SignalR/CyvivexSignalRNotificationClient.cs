/*
 * Keeps a SignalR notification connection alive and matched to the server for as long as the user
 * context allows. CheckConnectionStatus loops forever. Each pass forces a reconnect when
 * keep-alive replies stop, publishes a heartbeat and asks the hub for this client's channels. The
 * reply goes to ReceiveChannelList, which resubscribes missing channels and removes channels left
 * unknown locally on two checks in a row. User-context events disconnect the client on an inactive
 * session and reconnect it when a context becomes active, and a locked context blocks connecting
 * and subscribing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Enum;
using Infrastructure.SignalRClient;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;

namespace Infrastructure.Client.Notification.SignalR
{
    public class CyvivexSignalRNotificationClient : SignalRNotificationClient
    {
        #region Attributes

        private readonly IUserContextSensitive _userContextSensitive;

        /// <summary>
        /// Server channels found unknown locally on the last check. A channel is unsubscribed only
        /// when it is unknown again and already listed here.
        /// </summary>
        private List<string> _deprecatedChannelList = new List<string>();

        #endregion Attributes

        /// <summary>
        /// From construction on, session and context-assigned events drive disconnects and
        /// reconnects.
        /// </summary>
        public CyvivexSignalRNotificationClient(IServiceCredentialProvider serviceCredentialProvider, IUserContextSensitive userContextSensitive) : base(serviceCredentialProvider)
        {
            _userContextSensitive = userContextSensitive;

            _userContextSensitive.OnSessionEvent.Event += OnSessionEventHandler;
            _userContextSensitive.OnUserContextAssignedEvent.Event += OnUserContextAssigned;
        }

        /// <summary>
        /// A locked context returns without connecting or invoking any supplied callback.
        /// </summary>
        public override void Connect(Argument.ConnectionArguments connectArguments)
        {
            if (_userContextSensitive.IsLocked)
            {
                return;
            }
            base.Connect(connectArguments);
        }

        /// <summary>
        /// A locked context is reported as RunResultCallback(false, 0) without trying to subscribe.
        /// </summary>
        public override void SubscribeAsync(Argument.SubscribeArguments subscribeArguments)
        {
            if (_userContextSensitive.IsLocked)
            {
                subscribeArguments.RunResultCallback(false, 0);
                return;
            }
            base.SubscribeAsync(subscribeArguments);
        }

        /// <summary>
        /// This gate checks IsActive, not IsLocked, so any non-active context reports (false, 0).
        /// </summary>
        public override void UnsubscribeAsync(Argument.UnsubscribeArguments unsubscribeArguments)
        {
            if (!_userContextSensitive.IsActive)
            {
                unsubscribeArguments.RunResultCallback(false, 0);
                return;
            }
            base.UnsubscribeAsync(unsubscribeArguments);
        }

        /// <summary>
        /// A missing, unparsable or zero setting falls back to 30000. For example, "abc" leaves 0
        /// and returns 30000, while "15000" returns 15000.
        /// </summary>
        protected override int GetConnectionTimeOut()
        {
            int configConnectTimeOut = 0;
            var configTimeOut = ConfigurationManager.AppSettings["NotificationConnectTimeOut"];
            if (configTimeOut != null)
            {
                Int32.TryParse(configTimeOut, out configConnectTimeOut);
            }
            if (configConnectTimeOut != 0)
            {
                return configConnectTimeOut;
            }
            return 30000;
        }

        /// <summary>
        /// Adds the handler for the hub's reply to GetSubscribedChannel, which is a JSON array of
        /// server channel names.
        /// </summary>
        protected override void HookMessageReception(IHubProxy hubProxy)
        {
            base.HookMessageReception(hubProxy);
            AddOnMessageEvent(
                "SubscribedChannelRequestResponse",
                channelList => ReceiveChannelList(channelList));
        }

        // Receive channel list response from hub.
        private void ReceiveChannelList(string jsonChannels)
        {
            try
            {
                var serializer = new JsonSerializer();
                string[] serverChannelList;
                using (var stringReader = new StringReader(jsonChannels))
                {
                    serverChannelList = (string[]) serializer.Deserialize(stringReader, typeof(string[]));
                }
                var faultyList = new List<string>();
                var hubName = GetHubName();
                // Server names carry the hub name plus one separator character. For "CyvivexHub" (9
                // chars), the local name starts at index 10. A shorter entry throws and is caught
                // below.
                var cyvivexChannelList = serverChannelList.ToList().Select(c => c.Substring(hubName.Length + 1, c.Length - hubName.Length - 1));
                // Resubscribe local subscription if missing from server list.
                var notSubscribed = _subscriptionsList.Where(i => !cyvivexChannelList.Contains(i.Key)).Select(i => i.Key).ToArray();
                // Local channels absent on the server are resubscribed in one comma-joined call.
                // With local A and B and only A on the server, "B" is sent.
                if (notSubscribed.Any())
                {
                    var resubscribe = String.Join(",", notSubscribed);
                    _hubProxy.Invoke(SignalRCommands.Subscribe.ToString(), resubscribe);
                    CyvivexClientMakelog("Subscribing to unsubscribed channels : " + resubscribe);
                }

                // Verify deprecated channels on server
                var toUnSubscribeStr = "";
                // Every server channel unknown locally goes into faultyList, but only those also
                // in the previous list are unsubscribed.
                foreach (var uChannel in cyvivexChannelList)
                {
                    if (!_subscriptionsList.ContainsKey(uChannel))
                    {
                        // Each server channel that is not known local and is deprecated is sent for deleting by server.
                        if (_deprecatedChannelList.Contains(uChannel))
                        {
                            CyvivexClientMakelog("Unsubscribing deprecated channels : " + uChannel);
                            // Joins names as "X", then "X,Y", so one Unsubscribe call carries them
                            // all.
                            if (!string.IsNullOrEmpty(toUnSubscribeStr))
                            {
                                toUnSubscribeStr += ",";
                            }
                            toUnSubscribeStr += uChannel;
                        }
                        faultyList.Add(uChannel);
                    }
                }

                if (!string.IsNullOrEmpty(toUnSubscribeStr))
                {
                    _hubProxy.Invoke(SignalRCommands.Unsubscribe.ToString(), toUnSubscribeStr);
                    // The cleanup is also signalled to the exception callback.
                    ManageException("Deprecated Channels cleanup activated.", new Exception("Deprecated Channels cleanup activated."));
                }

                // Replacing the list drops channels that became known locally, or left the server,
                // from the two-step removal.
                _deprecatedChannelList = faultyList.ToList();
            }
            catch (Exception e2)
            {
                // Any failure, such as a server name too short to strip the prefix, abandons this
                // pass and keeps the previous deprecated list.
                ManageException("Channel synchronization exception.", e2);
            }
        }

        protected override bool ActivateAutomaticPing => true;

        #region Event

        protected override bool ActivateAutomaticReconnect => true;

        /// <summary>
        /// Disconnect also clears the stored exception, register and token-expired callbacks.
        /// </summary>
        private void OnSessionEventHandler(object sender, Common.Event.SessionEventArgs e)
        {
            if (e.IsInactive && IsConnected)
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Only the Active state triggers Reconnect.
        /// </summary>
        private void OnUserContextAssigned(object sender, Common.Event.SessionEventArgs sessionState)
        {
            if (sessionState.State == SessionState.Active)
            {
                Reconnect();
            }
        }

        #endregion Event

        /// <summary>
        /// The Cyvivex SignalR client performs some additional tests wrt. base class:
        /// - Check if KeepAlive packets are being received, if not, reconnect.
        /// - Following reconnection, auto synchronize currently subscribed channels and local cache.
        /// - Connection process will stop if the SessionService is not Active.
        /// </summary>
        protected override void CheckConnectionStatus()
        {
            // Each pass sleeps CheckConnectionStatusSleepDelay minus 3000 ms, e.g. 7000 ms for a
            // 10000 ms delay, so the delay must exceed 3000.
            while (true)
            {
                if (IsConnected)
                {
                    // Stale means no keep-alive reply within one full delay. With 10000 ms, a last
                    // reply 11 s ago forces a reconnect.
                    if (KeepAliveLastResponseTime.AddMilliseconds(CheckConnectionStatusSleepDelay) < DateTime.UtcNow)
                    {
                        ForceReconnect();
                    }

                    var channel = $"/KeepAlive/{KeepAliveuniqueId}";
                    Publish(channel, "hearthbeat", null, null);

                    ValidateChannelSubscriptions();
                }
                else
                {
                    // While an attempt is in progress, polls every second and starts no other
                    // attempt.
                    if (IsConnecting)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    // Reconnects only for an active context that has no hub connection or a fully
                    // Disconnected one.
                    if (_userContextSensitive.IsActive)
                    {
                        if (_hubConnection == null || _hubConnection.State == ConnectionState.Disconnected)
                        {
                            Reconnect();
                        }
                    }
                }
                Thread.Sleep(CheckConnectionStatusSleepDelay - 3000);
            }
        }

        // We directly call the server to list the subscribed channels.
        private void ValidateChannelSubscriptions()
        {
            try
            {
                // The reply arrives later as SubscribedChannelRequestResponse, and an invoke
                // failure is reported, not thrown.
                _hubProxy.Invoke("GetSubscribedChannel", GroupsToken);
            }
            catch (Exception e)
            {
                ManageException("ValidateChannelSubscriptions exception.", e);
            }
        }
    }
}
