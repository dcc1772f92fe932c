namespace Pharmacy.Dispensing.Parata
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;

    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Enum;

    using Pharmacy.DataContract.Dispenser;

    using Constants;
    using Readers;
    using Utilities;

    /// <summary>
    /// Driver side of the dispenser link: one TcpClient guarded by _clientLock, a background thread
    /// that polls it once a second, and callbacks that report every send, ACK, NAK and event as a
    /// DispenserMessageDataContract.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerStepThroughAttribute]
    public class ParataMessenger : IParataMessenger
    {
        #region Public Properties

        /// <inheritdoc />
        public Action<Exception> ExceptionHandler { get; private set; }

        /// <inheritdoc />
        public Action<DispenserMessageDataContract> DispenserMessageCallback { get; private set; }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public void Connect(string server, int port)
        {
            // The endpoint is stored so that Reconnect can reopen the same server and port without
            // the caller.
            _port = port;
            _server = server;

            Connect();
        }

        #region void Disconnect()

        /// <inheritdoc />
        public void Disconnect()
        {
            // Taken so the client is not closed while the listener or a send holds it.
            lock (_clientLock)
            {
                // Cleared first so the listener loop ends at its next check even when there is no
                // client to close.
                _listening = false;
                _stream = null;

                if (_client == null)
                {
                    return;
                }

                _client.Close();
                _client.Dispose();

                _client = null;
            }
        }

        #endregion

        #region void ParataMessenger.Reconnect()

        /// <summary>
        /// Ungracefully stop listening and attempt to reconnect.
        /// </summary>
        private void Reconnect()
        {
            // Disconnect clears the current stream before Connect starts a new thread, so the old
            // listener ends at its next pass instead of reading its closed stream.
            Disconnect();
            Connect();
        }

        #endregion

        /// <inheritdoc />
        public void Send(
            Guid messageUid,
            DispenserMessageType messageType,
            string message)
        {
            // Each public send starts with a fresh retry budget; the private overload counts
            // reconnect attempts through the ref.
            int retryCount = 0;
            Send(messageType, message, ref retryCount);

            // The "Sending" notice is raised only after the bytes were written; a failed send
            // throws before it.
            SetMessageSent(messageUid, messageType, message);
        }

        /// <summary>
        /// Reports exception to exception handler.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public void HandleException(Exception exception)
        {
            if (ExceptionHandler != null)
            {
                ExceptionHandler(exception);
            }
        }

        /// <summary>
        /// Sets the exception handler.
        /// </summary>
        /// <param name="exceptionHandler">The exception handler.</param>
        public void SetExceptionHandler(Action<Exception> exceptionHandler)
        {
            ExceptionHandler = exceptionHandler;
        }

        /// <inheritdocs />
        public void HandleDispenserMessage(DispenserMessageDataContract dispenserMessage)
        {
            // With no callback set, the message is dropped, including its DeviceType stamp.
            if (DispenserMessageCallback != null)
            {
                dispenserMessage.DeviceType = DeviceType.Parata;
                DispenserMessageCallback(dispenserMessage);
            }
        }

        /// <summary>
        /// Sets the callback used to return dispenser messages to the caller (decoupling type).
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <remarks>
        /// Clients should use this method to set the callback method for
        /// the listener to use to notify the client. This is a way of
        /// decoupling the Dispenser Driver from client logic.
        /// </remarks>
        public void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback)
        {
            DispenserMessageCallback = callback;
        }

        #endregion

        #region Private Members

        private int _port;
        private string _server;
        private bool _listening;
        private TcpClient _client;
        private NetworkStream _stream;
        private readonly object _clientLock = new object();
        private int _socketNotConnectedCount;
        /// <summary>
        /// With a one-second listener sleep and a 1 ms poll, about 21 failed checks in a row
        /// (roughly 21 seconds) are needed before the link is treated as lost.
        /// </summary>
        private const int _maxSocketNotConnectedCount = 20;

        #endregion

        #region Private Methods

        #region bool ParataMessenger.IsDisconnected()

        /// <summary>
        /// Returns true if still disconnected after maxSocketCountNotConnected attempts.
        /// </summary>
        /// <returns></returns>
        private bool IsDisconnected()
        {
            // A missing client or socket counts as lost at once, without using the counter.
            if (_client == null || _client.Client == null)
            {
                return true;
            }

            if (SocketConnected(_client.Client))
            {
                _socketNotConnectedCount = 0; // socket is connected so reset count
            }
            else
            {
                _socketNotConnectedCount++; // increment count
            }

            // The check is "greater than", so the 21st failed check in a row trips it; the counter
            // is reset so the next connection starts from zero.
            if (_socketNotConnectedCount > _maxSocketNotConnectedCount)
            {
                _socketNotConnectedCount = 0;
                return true;
            }
            return false;
        }

        #endregion

        #region void ParataMessenger.ConsumeEvent(string eventMessage)

        private void ConsumeEvent(string eventMessage)
        {
            // Returns null for any message whose root or EventContents child is not recognised,
            // which falls to the default case below.
            var eventType = ParataResponseHelper.GetEventType(eventMessage);

            var e = new DispenserMessageDataContract
                {
                    Content = eventMessage,
                    State = DispenserMessageState.EventReceived
                };

            switch (eventType)
            {
                case ParataMessageEventType.NdcInfoList:
                    e.Type = DispenserMessageType.ReceiveInventory; 
                    e.EventObject = new NdcListResponseReader().Read(eventMessage);
                    break;
                
                case ParataMessageEventType.FillEvent:
                    e.Type = DispenserMessageType.FillEvent;
                    var eventData = new EventResponseReader().Read(eventMessage);
                    e.EventObject = eventData;
                    e.Identifier = eventData.RxId;
                    break;

                default:
                    // Thrown inside the listener, this is caught by DoListen and passed to
                    // HandleException; the loop keeps running.
                    throw new Exception(string.Format("Unknown event type {0}.", eventType));
            }

            HandleDispenserMessage(e);
        }

        #endregion

        #region void ParataMessenger.DoListen(NetworkStream stream)

        private void DoListen(NetworkStream stream)
        {
            var restartListener = false;

            // Rechecked once per pass; Disconnect clearing it ends the loop after the current
            // sleep.
            while (_listening)
            {
                try
                {
                    // Reading and dispatch happen under the lock, so a Send waits until callbacks
                    // for this batch have returned.
                    lock (_clientLock)
                    {
                        // A listener whose connection was closed or replaced ends without
                        // reconnecting; the current connection has its own listener.
                        if (stream != _stream)
                        {
                            break;
                        }

                        if (IsDisconnected())
                        {
                            restartListener = true;
                            // Leaves the loop and triggers Reconnect below, which starts a new
                            // listener thread; this thread then ends.
                            break;
                        }

                        var messages = ReadStream(stream);

                        if (messages != null)
                        {
                            // Message types other than ACK, NAK and EVENT are ignored.
                            foreach (var message in messages)
                            {
                                switch (message.Key)
                                {
                                    case ParataMessageType.Ack:
                                        SetAckReceived(message.Value);
                                        break;

                                    case ParataMessageType.Nak:
                                        SetNakReceived(message.Value);
                                        break;

                                    case ParataMessageType.Event:
                                        ConsumeEvent(message.Value);
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (ObjectDisposedException)
                {
                    // A closed stream means the client was disposed under the loop; reconnect
                    // rather than report it.
                    restartListener = true;
                    Debug.WriteLine("Parata Listener object disposed exception");
                    break;
                }
                catch (Exception e)
                {
                    HandleException(e);
                }

                // Polling interval; it also sets the pace of the disconnect count above.
                Thread.Sleep(1000);
            }

            if (restartListener)
            {
                Debug.WriteLine("Parata is attempting to reconnect.");
                // Runs on this listener thread, which is about to exit; the new Connect starts its
                // own listener.
                try
                {
                    Reconnect();
                }
                catch (SocketException)
                {
                    // Refused: this listener ends, and the next Send retries the reconnect.
                }
            }
        }

        #endregion

        #region IEnumerable<KeyValuePair<string, string>> ReadStream(NetworkStream stream)

        private const int MaxReadRetries = 10;
        private const int ReadRetryDelayMilliseconds = 100;

        private IEnumerable<KeyValuePair<string, string>> ReadStream(NetworkStream stream)
        {
            int retryCount = 0;

            var buffer = new byte[1024];
            var bytesReceived = new List<byte>();

            List<KeyValuePair<string, string>> messages = null;

            // Data can arrive split across reads, so the buffer grows until it parses as whole XML
            // messages. With 10 tries and a 100 ms delay, a partial message is given about one
            // second.
            do
            {
                retryCount++;

                while (stream.DataAvailable)
                {
                    var numberOfBytesRead = stream.Read(buffer, 0, buffer.Length);

                    var bytesToAdd = new byte[numberOfBytesRead];
                    Array.Copy(buffer, 0, bytesToAdd, 0, numberOfBytesRead);

                    bytesReceived.AddRange(bytesToAdd);
                }

                if (bytesReceived.Count == 0)
                {
                    // Nothing waiting: null tells the caller there is nothing to dispatch this
                    // pass.
                    return null;
                }	
                else if (ParataResponseHelper.SplitMessages(System.Text.Encoding.UTF8.GetString(bytesReceived.ToArray()), out messages))
                {
                    return messages;
                }

                Thread.Sleep(ReadRetryDelayMilliseconds);

            } while (retryCount < MaxReadRetries);

            // Reached when the data still does not parse after all retries; bytes read so far are
            // discarded.
            throw new FormatException("Received message was in invalid format.");
        }

        #endregion

        #region void ParataMessenger.Listen(NetworkStream stream)

        private void Listen(NetworkStream stream)
        {
            // Each connection gets its own listener thread, which ends when the loop exits.
            var messageThread = new Thread(() => DoListen(stream));
            messageThread.Start();
        }

        #endregion

        #region void ParataMessenger.SetAckReceived(string message)

        private void SetAckReceived(string message)
        {
            // NAK messages are also read with the ACK reader; only the name in its error text
            // differs.
            var uid = new AckResponseReader().Read(message);
            var response = new DispenserMessageDataContract
                {
                    
                    Content = message,
                    Identifier = uid.ToString("N"),
                    State = DispenserMessageState.Sent
            };
            HandleDispenserMessage(response);
        }

        #endregion

        #region void ParataMessenger.SetNakReceived(string message)

        private void SetNakReceived(string message)
        {
            // A NAK is reported as state Error for the same identifier.
            var uid = new AckResponseReader().Read(message);
             var response = new DispenserMessageDataContract
                {
                    Content = message,
                    Identifier = uid.ToString("N"),
                    State = DispenserMessageState.Error
                  };
            HandleDispenserMessage(response);
        }

        #endregion

        #region void ParataMessenger.SetMessageSent(Guid uid, DispenserMessageType messageType, string message)

        /// <summary>
        /// Returns message sent for an identifier.
        /// </summary>
        /// <param name="uid">The unique identifier.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="message">The message.</param>
        private void SetMessageSent(Guid uid, DispenserMessageType messageType, string message)
        {
            var response = new DispenserMessageDataContract
                {
                    Content = message,
                    Identifier = uid.ToString("N"),
                    Type = messageType,
                    State = DispenserMessageState.Sending,
                };

            HandleDispenserMessage(response);
        }

        #endregion

        #region void ParataMessenger.Send(messageType, message, ref retryCount);

        private void Send(
            DispenserMessageType messageType,
            string message,
            ref int retryCount)
        {
            try
            {
                lock(_clientLock)

                {
                    // Throws if _client is null; the catch below then treats that as a dropped
                    // link.
                    NetworkStream stream = _client.GetStream();
                    byte[] bytesToSend = System.Text.Encoding.UTF8.GetBytes(message);
                    stream.Write(bytesToSend, 0, bytesToSend.Length);

                    stream.Flush();
                }
            }
            catch (Exception e)
            {
                // At most three reconnect-and-resend tries, each after a one-second pause.
                // Failures while still connected are not retried.
                if (retryCount < 3)
                {
                    if (_client == null || !_client.Connected)
                    {
                        Thread.Sleep(1000);
                        retryCount++;
                        try
                        {
                            Reconnect();
                        }
                        catch (SocketException)
                        {
                        }
                        // Recursion shares retryCount by ref, so nested attempts count toward the
                        // same limit of 3.
                        Send(messageType, message, ref retryCount);
                        return;
                    }
                }

                // The underlying exception is kept as the inner exception.
                throw new DispenserException(string.Format("Send message '{0}' failed.", messageType), e);
            }
        }

        #endregion

        #region void ParataMessenger.Connect()

        private void Connect()
        {
            var reconnect = false;

            lock (_clientLock)
            {
                // A new client replaces the old one without closing it; callers reach here through
                // Reconnect, which disconnects first.
                _client = new TcpClient();
                // A connection failure here propagates to the caller and is not retried.
                _client.Connect(_server, _port);
              
                try
                {
                    // Set before the thread starts, so its first loop check sees true.
                    _listening = true;
                    _stream = _client.GetStream();
                    Listen(_stream);
                }
                catch
                {
                    reconnect = true;
                }
            }

            if (reconnect)
            {
                // Called outside the lock; a GetStream failure on every try repeats with no limit.
                Reconnect();
            }
        }

        #endregion

        #region bool ParataMessenger.SocketConnected(Socket s)

        /// <summary>
        /// Is the client socket still connected?
        /// </summary>
        /// <remarks>
        /// http://msdn.microsoft.com/en-us/library/system.net.sockets.socket.connected.aspx
        ///   if (s.Connected == false) and (s.Available == 0), it indicates that the socket was never connected, or that it may already be in the process
        ///    of trying to disconnect/reconnect, or that it has been shut down by Close() or Shutdown().
        ///   if (s.Connected == true) and (s.Available != 0), it indicates that there is incoming data and may be a potential un-recognized shutdown by the other end.
        ///   if (s.Connected == true) and (s.Available == 0), it indicates that an operation is in process by the socket, or no data is incoming on the socket.
        ///
        ///   Poll blocks for the timeout value if you set one, whereas Connected just returns the state of Socket.Connected
        /// </remarks>
        private bool SocketConnected(Socket s)
        {
            // Poll returns readable when data is waiting or the peer has closed. Readable with no
            // bytes available means a closed connection. Waits up to 1000 microseconds.
            var part1 = s.Poll(1000, SelectMode.SelectRead);
            var part2 = (s.Available == 0);
            if (part1 && part2)
            {
                return false;
            }
            return true;
        }

        #endregion

        #endregion
    }
}
