/*
 * Wraps a SignalR hub connection so subclasses only supply the URL, the hub name and exception
 * handling, plus optional auth header, timeout, ping and reconnect switches. Connect builds the
 * HubConnection once, starts it through StartSignalRHubProxy and blocks on a reset event. That
 * event is set when the state handler sees Connected or when the start fails. Subscriptions live
 * in a channel-keyed dictionary, guarded by a static semaphore, so they can be re-sent after every
 * connect or reconnect. Incoming "RequestMessage" calls are matched to their channel and queued to
 * one background thread that runs the callbacks in order. Dispose drains that queue, removes the
 * handlers, disconnects and ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Infrastructure.SignalRClient
{
    /// <summary>
    /// Subclasses must implement GetNotificationUrl, GetHubName and ManageException. All errors are
    /// routed to ManageException rather than thrown to callers.
    /// </summary>
    public abstract class SignalRClientBase : IDisposable
    {
        #region Members

        /// <summary>
        /// Invoked by InternalConnect with ClientId after a connect succeeds; null means no
        /// notification.
        /// </summary>
        protected Action<Guid> _connectionSuccessfullCallBack;
        /// <summary>
        /// Invoked after a connect attempt ends without a connection, once the connection has been
        /// torn down.
        /// </summary>
        protected Action _connectionFailedCallBack;        
        /// <summary>
        /// Invoked when starting the hub fails with a JsonReaderException.
        /// </summary>
        protected Action _tokenExiredCallback;

        /// <summary>
        /// Receives every log line from Makelog, prefixed with the hub name; null turns logging
        /// off.
        /// </summary>
        protected Action<string> MakelogAction;
        /// <summary>
        /// Static, so this single-slot semaphore serializes subscribe, unsubscribe and resubscribe
        /// across every instance of every subclass, not just this client.
        /// </summary>
        private static SemaphoreSlim _subscriptionListSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Called by OnConnectionStateChanged on each entry into Connected, after the subscriptions
        /// have been re-sent.
        /// </summary>
        protected Action OnConnectSuccess;

        /// <summary>
        /// Created in the constructor but started at most once by StartKeepAliveThread, guarded by
        /// _keepAliveThreadRunning, because a Thread cannot be started twice.
        /// </summary>
        private readonly Thread _backgroundKeepAliveThread;
        private bool _keepAliveThreadRunning = false;
        /// <summary>
        /// Formatted with KeepAliveuniqueId to give each client its own channel, the prefix
        /// followed by the GUID.
        /// </summary>
        protected const string KeepaliveChannel = "/KeepAlive/{0}";
        /// <summary>
        /// Milliseconds the notification loop sleeps when the queue is empty.
        /// </summary>
        private int _minimumTimeSpanMs;

        /// <summary>
        /// Volatile so the processor thread sees the write made by Dispose; once true, its loop
        /// exits.
        /// </summary>
        protected volatile bool terminated = false;
        /// <summary>
        /// Held by Connect and Disconnect(bool), so a connect and a teardown never interleave on
        /// _hubConnection.
        /// </summary>
        protected readonly object ClientLock = new object();

        /// <summary>
        /// Filled by OnReceiveMessage through ProcessNotificationCallback and drained in FIFO order
        /// by NotificationCallbackProcessor.
        /// </summary>
        private readonly ConcurrentQueue<Action> _concurrentQueue;
        /// <summary>
        /// Reset before each start. It is set either when the state reaches Connected or when
        /// StartSignalRHubProxy fails. InternalConnect waits on it.
        /// </summary>
        private ManualResetEvent _connectiontEvent = new ManualResetEvent(false);
        private readonly Thread _notificationProcessorThread;

        /// <summary>
        /// Set true only by a caller-requested disconnect, which makes OnConnectionClosed skip the
        /// automatic reconnect. A successful connect clears it again.
        /// </summary>
        private bool _disconnectionRequest = false;
        /// <summary>
        /// Keyed by channel. TryAdd keeps the first entry, so subscribing again to a channel does
        /// not replace its callback.
        /// </summary>
        protected ConcurrentDictionary<string, SubscriptionData> _subscriptionsList = new ConcurrentDictionary<string, SubscriptionData>();

        /// <summary>
        /// Fixed for the life of the instance, so the keepalive channel stays the same across
        /// reconnects.
        /// </summary>
        protected Guid KeepAliveuniqueId = Guid.NewGuid();

        private object _lockMessageHandlers = new object();
        /// <summary>
        /// Tokens returned by IHubProxy.On. Disposing them detaches handlers from an old proxy
        /// before a new one is hooked.
        /// </summary>
        private List<IDisposable> _hubMessageHandlers = new List<IDisposable>();

        #endregion

        /// <summary>
        /// The notification processor starts at once. The keepalive thread is only created here;
        /// StartKeepAliveThread starts it later, if pinging is enabled.
        /// </summary>
        public SignalRClientBase()
        {
            _concurrentQueue = new ConcurrentQueue<Action>();
            _minimumTimeSpanMs = 10;
            _notificationProcessorThread = new Thread(NotificationCallbackProcessor);
            _notificationProcessorThread.IsBackground = true;
            _notificationProcessorThread.Start();
            _backgroundKeepAliveThread = new Thread(CheckConnectionStatus);
            _backgroundKeepAliveThread.IsBackground = true;            
        }

        /// <summary>
        /// The action does not run here; it runs later on the processor thread, after everything
        /// queued before it.
        /// </summary>
        protected void ProcessNotificationCallback(Action item)
        {
            _concurrentQueue.Enqueue(item);
        }

        #region SignalR API Functions

        /// <summary>
        /// Parses the hub's ConnectionId as a GUID, and returns Guid.Empty while no HubConnection
        /// exists.
        /// </summary>
        public Guid ClientId
        {
            get
            {
                if (_hubConnection != null)
                    return new Guid(_hubConnection.ConnectionId);
                else return Guid.Empty;
            }
        }

        /// <summary>
        /// Only the Connected state counts. Connecting and Reconnecting report false, which makes
        /// Publish, Ping and subscription sends skip.
        /// </summary>
        public bool IsConnected { get { return (_hubConnection != null && _hubConnection.State == ConnectionState.Connected); } }

        /// <summary>
        /// Empty string while no HubConnection exists.
        /// </summary>
        protected string GroupsToken
        {
            get
            {
                if (_hubConnection != null)
                    return _hubConnection.GroupsToken;
                return string.Empty;
            }
        }

        /// <summary>
        /// Open a connection for signalr communications - session
        /// </summary>
        public virtual void Connect()
        {
            // IsConnected is checked before taking the lock. InternalConnect only starts a
            // connection in the Disconnected state, so a second caller that got past this check
            // does not start it twice. Errors are passed to ManageException instead of being
            // thrown.
            try
            {
           
                if (!IsConnected)
                {
                    lock (ClientLock)
                    {
                        InternalConnect();
                    }
                }
            }
            catch (Exception e)
            {
                ManageException("SignalR Connect Error", e);
            }
        }
        /// <summary>
        /// Runs under ClientLock. It blocks for up to GetConnectionTimeOut milliseconds, or
        /// indefinitely when that is 0, and returns IsConnected as it stands afterwards.
        /// </summary>
        private bool InternalConnect()
        {
            IsConnecting = true;
            Makelog("InternalConnect");

            // Fire-and-forget on a pool thread. StartKeepAliveThread calls Subscribe, which waits
            // for the shared semaphore and not for this connect to finish.
            if (ActivateAutomaticPing)
                Task.Run(() => StartKeepAliveThread());
     
            // An existing connection object is reused. InternalDisconnect sets it to null, so the
            // next connect builds a fresh one with a freshly read URL and its own event handlers.
            if (_hubConnection == null)
            {
                var url = GetNotificationUrl();
                _hubConnection = new HubConnection(url);
                //Setup event on connection changed
                _hubConnection.StateChanged += OnConnectionStateChanged;
                _hubConnection.Closed += OnConnectionClosed;
                _hubConnection.Reconnected += OnConnectionReconnected;
                _hubConnection.Reconnecting += OnConnectionReconnecting;
                _hubConnection.Error += OnHubError;
            }
            // Connecting or Reconnecting states skip the start and simply return the current
            // IsConnected.
            if (_hubConnection.State == ConnectionState.Disconnected)
            {
                // The authorization header is set again before every start, so a token that has
                // changed since the last connect is used.
                InjectHubAuthorization(_hubConnection);
                //Use to wait for connections
                _connectiontEvent.Reset();
                try
                {
                    // StartSignalRHubProxy is async void and returns at its first await, so the
                    // WaitOne below is what blocks until the connection succeeds or fails.
                    StartSignalRHubProxy();
                    var timeOut = GetConnectionTimeOut();
                    // With the default of 30000 the wait lasts up to 30 seconds; an override
                    // returning 0 waits without limit.
                    if (timeOut == 0)
                        _connectiontEvent.WaitOne();
                    else
                        _connectiontEvent.WaitOne(timeOut);
                    //we wait for the connection event to be send and possibly fired
                    if (IsConnected)
                    {
                        // The successful callback runs on the connecting thread while ClientLock
                        // is still held.
                        Makelog("InternalConnect - Connection successful : " + _hubConnection.ConnectionId);
                        _disconnectionRequest = false;
                        if (_connectionSuccessfullCallBack != null)
                            _connectionSuccessfullCallBack(ClientId);
                        // A transport other than WebSockets is only reported through
                        // ManageException; the connection is kept and used.
                        if (_hubConnection.Transport != null && !_hubConnection.Transport.Name.Equals("WebSockets", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var message = string.Format("{0} use wrong protocol ({1}).", GetType().Name, _hubConnection.Transport.Name);
                            ManageException("Wrong SignalR protocol.", new Exception(message));
                        }
                    }
                    else
                    {
                        // On timeout or failure the connection is torn down and marked as
                        // requested, so no automatic reconnect follows. Only then is the failure
                        // callback invoked.
                        InternalDisconnect(true);
                        if (_connectionFailedCallBack != null)
                            _connectionFailedCallBack();
                    }
                }
                catch (Exception e)
                {
                    // This catch handles only what StartSignalRHubProxy throws before its first
                    // await; later failures are handled inside it.
                    ManageException(string.Format("StartSignalRHubProxy failure: {0}", e.Message), e);
                }                
            }
            IsConnecting = false;
            return IsConnected;
        }



        #region Transport handling

        /// <summary>
        /// Every hub error tears the connection down as not requested and reconnects right away on
        /// the event's thread, and only then reports the exception.
        /// </summary>
        private void OnHubError(Exception exception)
        {
            Disconnect(false);
            Reconnect();
            ManageException("CyvivexHubException", exception);
        }

        /// <summary>
        /// After SignalR's own transport reconnect, every stored channel is sent to the server
        /// again.
        /// </summary>
        private void OnConnectionReconnected()
        {            
            Makelog("OnConnectionReconnected");
            ResubscribeToIdleSubscriptions();
        }

        private void OnConnectionReconnecting()
        {
            Makelog("OnConnectionReconnecting");
        }

        #endregion

        /// <summary>
        /// CLOSE CONNECTION
        /// </summary>
        public virtual void Disconnect(bool requested)
        {
            lock (ClientLock)
            {
                InternalDisconnect(requested);
            }
        }

        /// <summary>
        /// Closes on the caller's request, so no automatic reconnect follows.
        /// </summary>
        public virtual void Disconnect()
        {
            Disconnect(true);
        }

        /// <summary>
        /// Handlers are detached before Stop, so the Closed event raised by this stop cannot reach
        /// OnConnectionClosed and trigger a reconnect. Callers are expected to hold ClientLock.
        /// </summary>
        protected void InternalDisconnect(bool requested = false)
        {
            _disconnectionRequest = requested;
            if (_hubConnection != null)
            {
                Makelog("InternalDisconnect");
                _hubConnection.StateChanged -= OnConnectionStateChanged;
                _hubConnection.Closed -= OnConnectionClosed;
                _hubConnection.Error -= OnHubError;
                _hubConnection.Reconnected -= OnConnectionReconnected;
                _hubConnection.Reconnecting -= OnConnectionReconnecting;
                // If Stop fails the error is reported and the reference is still cleared, so the
                // next connect builds a new connection.
                try
                {
                    _hubConnection.Stop(new TimeSpan(1000));
                }
                catch (Exception e)
                {
                    ManageException("SignalRClientBase InternalDisconnect Exception", e);
                }
                
                _hubConnection = null;
            }
        }

        /// <summary>
        /// RECONNECT CONNECTION
        /// </summary>
        public virtual void Reconnect()
        {
            // When the client is already connected, Connect does nothing and the subscriptions are
            // simply sent again.
            try
            {
                Connect();
                ResubscribeToIdleSubscriptions();
            }
            catch (Exception e)
            {
                ManageException("SignalR Reconnect Error", e);
            }
        }

        /// <summary>
        /// Called by InternalConnect while it holds ClientLock. Every failure path sets
        /// _connectiontEvent so the waiting connect is released.
        /// </summary>
        private async void StartSignalRHubProxy()
        {
            try
            {
                    // Handlers from an earlier proxy are disposed first, so old handlers do not
                    // also receive messages next to the new ones.
                    UnregisterPreviousHandler();
                _hubProxy = _hubConnection.CreateHubProxy(GetHubName());
                // _hubProxy must be assigned before this call, because AddOnMessageEvent registers
                // on the property and not on the argument.
                HookMessageReception(_hubProxy);

                await Task.Run(() =>
                {
                    try
                    {
                        // Start is awaited synchronously inside the pool task. Failures are logged
                        // here and rethrown to the catches below.
                        _hubConnection.Start().GetAwaiter().GetResult();
                    }
                    catch (Exception e)
                    {
                        ManageException("StartSignalRHubProxy Start Exception: " + e.Message, e);
                        throw;
                    }

                });
            }
            catch (JsonReaderException jsonError)
            {
                // A JSON read failure during start is handled as an expired token. The wait is
                // released first, then the token callback runs.
                _connectiontEvent.Set();
                if (_tokenExiredCallback != null)
                    _tokenExiredCallback();
                ManageException(string.Format("StartSignalRHubProxy failure, JsonReaderException: {0}", jsonError.Message), jsonError);
            }
            catch (Exception error)
            {
                // Any other start failure releases the wait too; InternalConnect then finds the
                // client not connected and tears the connection down.
                _connectiontEvent.Set();
                ManageException(string.Format("StartSignalRHubProxy failure: {0}", error.Message), error);
            }
        }

        /// <summary>
        /// Uses the same lock as AddOnMessageEvent, so a registration cannot slip in while the list
        /// is cleared.
        /// </summary>
        private void UnregisterPreviousHandler()
        {
            lock (_lockMessageHandlers)
            {
                foreach (var messageHandler in _hubMessageHandlers)
                {
                    if (messageHandler != null)
                        messageHandler.Dispose();
                }
                _hubMessageHandlers.Clear();
            }
        }

        /// <summary>
        /// Acts only on a transition into Connected from another state. It releases InternalConnect
        /// first, then re-sends the subscriptions, then runs OnConnectSuccess.
        /// </summary>
        private void OnConnectionStateChanged(StateChange newState)
        {
            Makelog("OnConnectionStateChanged - NewState : " + newState.NewState.ToString() + " - OldState : " +  newState.OldState.ToString());
            if (newState.OldState != ConnectionState.Connected && newState.NewState == ConnectionState.Connected)
            {
                _connectiontEvent.Set();
                ResubscribeToIdleSubscriptions();
                OnConnectSuccess?.Invoke();
            }
        }

        /// <summary>
        /// Nothing happens unless automatic reconnect is enabled and the close was not requested by
        /// a caller. The retry runs on the event's thread after a one-second pause.
        /// </summary>
        private void OnConnectionClosed()
        {
            Makelog("OnConnectionClosed");

            if (!ActivateAutomaticReconnect) return;

            if (!_disconnectionRequest)
            {
                Disconnect(false);
                Thread.Sleep(1000);//Wait 1 second
                Reconnect();//Reconnect
            }
        }

        #region Channel Management

        /// <summary>
        /// SUBSCRIBE TO LIST OF CHANNEL - IF NOT CONNECTED IT WILL BE DONE AT CONNECTION
        /// Beware, your callback methode will be called on the SignalR thread, so do not block it !
        /// </summary>
        /// <param name="channelList">Channels</param>
        /// <param name="callback">Callback when a message is received</param>
        public virtual bool Subscribe(string[] channelList, Action<string, string> callback)
        {
            // The caller is blocked until InternalSyncSubscribe finishes on a pool thread. It
            // returns false only when an exception escapes; server invoke errors are handled
            // inside, so true does not mean the server accepted the channels.
            try
            {
                Task.Run(() => InternalSyncSubscribe(channelList, callback)).GetAwaiter().GetResult();
                return true;
            }
            catch (Exception e)
            {
                ManageException(string.Format("Signalr subscribe failure: {0}", e.Message), e);
                return false;
            }
        }

        /// <summary>
        /// Subscribe waits for it on a pool thread, so a failure reaches Subscribe's catch and no
        /// UI context is captured.
        /// </summary>
        public async Task InternalSyncSubscribe(string[] channelList, Action<string, string> callback)
        {
            // Taken asynchronously, so the pool thread is not blocked while another subscription
            // change holds the semaphore.
            await _subscriptionListSemaphore.WaitAsync();
            try
            {
                LogSubscription("SignalRCommands.SubscribeMultiple", channelList);
                // Channels are joined with commas into one SubscribeMultiple call, for example
                // {"a","b"} becomes "a,b".
                string channels = "";
                foreach (var oneChannel in channelList)
                {
                    var sub = new SubscriptionData(oneChannel, callback);
                    // A duplicate channel keeps its existing callback, but it is still included in
                    // the list sent to the server.
                    _subscriptionsList.TryAdd(oneChannel, sub);
                    if (!string.IsNullOrEmpty(channels))
                        channels += ",";
                    channels += oneChannel;
                }
                Makelog("InternalSyncSubscribe : Total Channel Subscribed : " + _subscriptionsList.Count.ToString());

                // When the client is not connected, channels are only stored;
                // ResubscribeToIdleSubscriptions sends them once the connection reaches Connected.
                if (IsConnected && !string.IsNullOrEmpty(channels))
                {
                    try
                    {
                        await _hubProxy.Invoke(SignalRCommands.SubscribeMultiple.ToString(), channels);
                    }
                    catch (Exception e)
                    {
                        ManageException("InternalSyncSubscribe Exception", e);
                    }
                }
            }
            finally
            {
                _subscriptionListSemaphore.Release();
            }
        }
        /// <summary>
        /// A null list logs nothing. For example, {"a","b","c"} logs "… - a and (2 more)".
        /// </summary>
        private void LogSubscription(string subscriptionType, string[] channelList)
        {
            if (channelList == null) return;
            if (channelList.Length == 0)
                Makelog(subscriptionType + " - Empty List???");
            if (channelList.Length == 1)
                Makelog(subscriptionType + " - " + channelList[0]);
            else if (channelList.Length > 1)
                Makelog(subscriptionType + " - " + channelList[0] + " and (" + (channelList.Length - 1).ToString() + " more)");
            if (_hubConnection != null && _hubConnection.GroupsToken != null)
                Makelog("GroupsToken Size : " + _hubConnection.GroupsToken.Length.ToString());
        }
        /// <summary>
        /// UNSUBSCRIBE
        /// </summary>
        /// <param name="channelList"></param>
        public bool Unsubscribe(string[] channelList)
        {
            // With no HubConnection the method returns true and leaves _subscriptionsList
            // unchanged, so those channels are sent again on the next connect.
            if (_hubConnection == null || channelList == null)
                return true;
            try
            {
                Task.Run(() => InternalSyncUnsubscribe(channelList)).GetAwaiter().GetResult();
                return true;
            }
            catch (Exception e)
            {
                ManageException(string.Format("SignalR unsubscribe failure: {0}", e.Message), e);
                return false;
            }
        }
        /// <summary>
        /// Only channels currently in _subscriptionsList are removed and sent to the server;
        /// unknown channels are ignored.
        /// </summary>
        protected async Task InternalSyncUnsubscribe(string[] channelList)
        {
            await _subscriptionListSemaphore.WaitAsync();
            try
            {
                string channels = "";

                LogSubscription("SignalRCommands.UnsubscribeMultiple", channelList);
                foreach (var oneChannel in channelList)
                {
                    if (_subscriptionsList.ContainsKey(oneChannel))
                    {
                        SubscriptionData removedSubscription;
                        _subscriptionsList.TryRemove(oneChannel, out removedSubscription);
                        if (!string.IsNullOrEmpty(channels)) channels += ",";
                        channels += oneChannel;
                        removedSubscription = null;
                    }
                }

                Makelog("InternalSyncUnsubscribe : Total Channel Subscribed : " + _subscriptionsList.Count.ToString());

                if (IsConnected && !string.IsNullOrEmpty(channels))
                {
                    try
                    {
                        await _hubProxy.Invoke(SignalRCommands.UnsubscribeMultiple.ToString(), channels);
                    }
                    catch (InvalidOperationException e)
                    {
                        // A disconnect during the invocation is ignored silently; any other
                        // InvalidOperationException is reported.
                        if (e!= null && e.Message != null && e.Message.Contains("Connection was disconnected before invocation result was received"))
                        {
                            return;
                        }
                        ManageException("InternalSyncUnsubscribe Exception", e);
                        return;
                    }
                    catch (Exception e)
                    {
                        ManageException("InternalSyncUnsubscribe Exception", e);
                    }
                }
            }
            finally
            {
                _subscriptionListSemaphore.Release();
            }
        }

        /// <summary>
        /// RESUBSCRIBE TO CHANNEL - AFTER STOP AND START FOR EXAMPLE
        /// </summary>
        protected void ResubscribeToIdleSubscriptions()
        {
            // Sends one Subscribe call per stored channel, plus the keepalive channel when pinging
            // is enabled. The Invoke calls are fire-and-forget, so nothing here waits for the
            // server's answer.
            try
            {
                _subscriptionListSemaphore.WaitAsync();
                try
                {
                    if (IsConnected && ActivateAutomaticPing)
                        _hubProxy.Invoke(SignalRCommands.Subscribe.ToString(), string.Format(KeepaliveChannel, KeepAliveuniqueId));
                    // IsConnected is checked for each channel, so sending stops partway through if
                    // the connection drops.
                    foreach (KeyValuePair<string, SubscriptionData> subscription in _subscriptionsList)
                        if (IsConnected)
                            _hubProxy.Invoke(SignalRCommands.Subscribe.ToString(), subscription.Value.Channel);
                }
                finally
                {
                    _subscriptionListSemaphore.Release();
                }
            }
            catch (Exception e)
            {
                ManageException(string.Format("Signalr resubscribe failure: {0}", e.Message), e);
            }
        }

        /// <summary>
        /// When the client is not connected this returns without calling either callback. The
        /// callbacks run on the continuation's thread once the server finishes; a synchronous
        /// Invoke exception goes to the failure callback.
        /// </summary>
        public virtual void Publish(string channel, string publishData, Action<Exception> publishFailureCallback = null, Action<string> publishSuccessCallback = null)
        {
            if (!IsConnected) return;
            try
            {
                Makelog("Publish : " + channel);
                _hubProxy.Invoke(SignalRCommands.Publish.ToString(), channel, publishData).ContinueWith(t =>
                {
                    // Called once the server has completed the invocation.
                    if (t.IsFaulted || t.IsCanceled)
                        publishFailureCallback?.Invoke((Exception)t.Exception?.GetBaseException() ?? new TaskCanceledException(t));
                    else
                        publishSuccessCallback?.Invoke(publishData);
                });
            }
            catch (Exception e)
            {
                publishFailureCallback?.Invoke(e);
            }
        }
        /// <summary>
        /// PING
        /// </summary>
        public void Ping(string channel, string payload)
        {
            // Does nothing when not connected; the invocation is not awaited.
            if (!IsConnected) return;
            try
            {
                _hubProxy.Invoke(SignalRCommands.Ping.ToString(), channel, payload);
            }
            catch (Exception e)
            {
                ManageException("Ping Exception", e);
            }
        }
     #endregion
        #endregion


        #region Misc base        


        #region KeepAlive

        /// <summary>
        /// Runs on a pool thread started by InternalConnect. It subscribes to this client's own
        /// keepalive channel, then starts the checker thread once.
        /// </summary>
        private void StartKeepAliveThread()
        {
            if (!ActivateAutomaticPing) return;
            try
            {
                KeepAliveLastResponseTime = DateTime.UtcNow.AddMilliseconds(CheckConnectionStatusSleepDelay);//We add approximatliy what we are going to wait - to be initialize relativly to the send one, in case  we block during initialization

                var channel = string.Format(KeepaliveChannel, KeepAliveuniqueId);
                // If the client is not yet connected, the channel is only stored and then sent by
                // ResubscribeToIdleSubscriptions when the state reaches Connected.
                Subscribe(new string[] { channel }, OnKeepAliveServerResponse);
                if (!_keepAliveThreadRunning)
                {
                    _keepAliveThreadRunning = true;
                    _backgroundKeepAliveThread.Start();//Starts the AutomaticConnectionChecker Thread, that checks if connection still ok after delay
                }               
            }
            catch (Exception e)
            {
                ManageException("StartKeepAliveThread error : ", e);
            }
        }

        /// <summary>
        /// Receipt of keep alive notification form the server. A notification from server is the proptof of the vitality of the connection.
        /// </summary>
        /// <param name="channel">Channel on which the notification came</param>
        /// <param name="payload">Notification payload</param>
        private void OnKeepAliveServerResponse(string channel, string payload)
        {
            // Runs on the notification processor thread; CheckConnectionStatus overrides can
            // compare this time against the current time.
            KeepAliveLastResponseTime = DateTime.UtcNow;
        }

        #endregion KeepAlive

        #region Message Processing
        /// <summary>
        /// Called after _hubProxy has been set to the new proxy. Overrides can register further hub
        /// methods through AddOnMessageEvent.
        /// </summary>
        protected virtual void HookMessageReception(IHubProxy hubProxy)
        {
            AddOnMessageEvent("RequestMessage", (channel, jsondata) => OnReceiveMessage(channel, jsondata));
          }
        /// <summary>
        /// Registers on the current _hubProxy and keeps the token so UnregisterPreviousHandler can
        /// detach it before the next start.
        /// </summary>
        protected void AddOnMessageEvent(string actionName, Action<string> callback)
        {
            lock (_lockMessageHandlers)
            {
                _hubMessageHandlers.Add(_hubProxy.On(actionName, callback));
            }
        }

        protected void AddOnMessageEvent(string actionName, Action<string, string> callback)
        {
            lock (_lockMessageHandlers)
            {
                _hubMessageHandlers.Add(_hubProxy.On(actionName, callback));
            }
        }
        /// <summary>
        /// Messages for channels not in _subscriptionsList are dropped. The callback is looked up
        /// now but run later, so a queued callback still runs after that channel has been
        /// unsubscribed.
        /// </summary>
        private void OnReceiveMessage(string channel, string jsonData)
        {
            try
            {
                SubscriptionData receiveMessageCallBack;
                Makelog("OnReceiveMessage : " + channel);
                if (_subscriptionsList.TryGetValue(channel, out receiveMessageCallBack))
                {
                    ProcessNotificationCallback(() =>
                    {
                        receiveMessageCallBack.RunSubscribeCallback(channel, jsonData);
                    });
                }
            }
            catch (Exception e)
            {
                ManageException(string.Format("Signalr OnReceiveMessage error {0}", e.Message), e);
            }
        }
        #endregion Message Processing

        /// <summary>
        /// Milliseconds InternalConnect waits for the connection; returning 0 means wait without
        /// limit.
        /// </summary>
        protected virtual int GetConnectionTimeOut()
        {
            return 30000;
        }

        /// <summary>
        /// Both switches are off by default, which means no keepalive subscription and no reconnect
        /// after a close.
        /// </summary>
        protected virtual bool ActivateAutomaticPing
        {
            get { return false; }
        }
        protected virtual bool ActivateAutomaticReconnect
        {
            get { return false; }
        }

        /// <summary>
        /// A non-empty token replaces any existing Authorization header, because Add on the header
        /// dictionary would fail on a duplicate key. A null or empty token leaves the headers
        /// unchanged.
        /// </summary>
        protected virtual void InjectHubAuthorization(HubConnection connection)
        {
            var token = GetAuthorizationHeader();
            if (!string.IsNullOrEmpty(token))
            {
                if (connection.Headers.ContainsKey(HttpRequestHeader.Authorization.ToString()))
                    connection.Headers.Remove(HttpRequestHeader.Authorization.ToString());
                connection.Headers.Add(HttpRequestHeader.Authorization.ToString(), token.ToString());
            }
        }

        /// <summary>
        /// Returning null means no Authorization header is set.
        /// </summary>
        protected virtual string GetAuthorizationHeader()
        {
            return null;
        }

        /// <summary>
        /// Function needs to be override
        /// Do nothing with AutomaticReconnect = True, other we should call InternalConnect if not connected
        /// </summary>
        protected virtual void CheckConnectionStatus()
        {
        }
        /// <summary>
        /// 30000 ms; StartKeepAliveThread uses it to place the first KeepAliveLastResponseTime that
        /// far in the future.
        /// </summary>
        protected int CheckConnectionStatusSleepDelay
        {
            get { return 30000; }
        }


        /// <summary>
        /// Polls the queue and runs one action at a time. An exception is reported and the loop
        /// carries on. It sleeps 10 ms when the queue is empty and exits once terminated is set,
        /// even if items remain.
        /// </summary>
        private void NotificationCallbackProcessor()
        {
            while (!terminated)
            {
                Action action;
                if (_concurrentQueue.TryDequeue(out action))
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        ManageException("NotificationCallbackProcessor Exception : ", e);
                    }
                }
                else if (_concurrentQueue.IsEmpty)
                    Thread.Sleep(_minimumTimeSpanMs);
            }
        }
        #endregion Misc base
        #region Properties

        protected IHubProxy _hubProxy { get; set; }
        protected HubConnection _hubConnection { get; set; }

        protected DateTime KeepAliveLastResponseTime { get; private set; }
        protected bool IsConnecting { get; private set; }
        #endregion Properties

        #region Abstract functions
        protected abstract string GetNotificationUrl();
        protected abstract string GetHubName();
        protected abstract void ManageException(string message, Exception e);
        #endregion Abstract functions

        #region Builder/Destructor


        /// <summary>
        /// Swallows every exception, including one from GetHubName, so logging can never break the
        /// calling path.
        /// </summary>
        private void Makelog(string message)
        {
            try
            {
                if (MakelogAction != null)
                    MakelogAction("SignalRClientBase (" + GetHubName() + ") : " + message);
            }
            catch { }
        }
        
        /// <summary>
        /// Pending callbacks are drained first so none run, then handlers are removed, the client
        /// disconnects as requested so no reconnect follows, and the processor loop is told to
        /// stop.
        /// </summary>
        public void Dispose()
        {
            Action result;
            while (_concurrentQueue.TryDequeue(out result))
            {
            }
            UnregisterPreviousHandler();
            Disconnect(true);
            terminated = true;
            _subscriptionsList.Clear();
            _connectiontEvent.Dispose();
        }

        #endregion Builder/Destructor
    }
}
