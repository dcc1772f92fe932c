/*
 * Keeps one TCP connection to the dispenser, writes outgoing XML and turns replies into
 * DispenserMessageDataContract notifications. Each connect starts a listener thread. About once a
 * second, under _clientLock, it checks the socket, drains the stream, splits it into Message
 * documents and dispatches them by MsgType to the ACK, NAK or event readers. Send writes under the
 * same lock, retrying through Reconnect when the client is gone, then reports a Sent notice.
 * Connect(server, port) must run first, because it stores the endpoint that every later reconnect
 * uses.
 */
using Infrastructure.DataContract.Error;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.ScriptPro.Constants;
using Pharmacy.Dispensing.ScriptPro.Readers;
using Pharmacy.Dispensing.ScriptPro.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ach = Infrastructure.DataContract.Enum;

namespace Pharmacy.Dispensing.ScriptPro
{
    public class ScriptProMessenger : IScriptProMessenger
    {
        /// <summary>
        /// Both hooks may stay null; HandleException and HandleDispenserMessage then drop what they
        /// receive.
        /// </summary>
        public Action<Exception> ExceptionHandler { get; private set; }
        public Action<DispenserMessageDataContract> DispenserMessageCallback { get; private set; }

        /// <summary>
        /// Serialises the listener's read-and-dispatch pass, Send's write, and connect/disconnect,
        /// all of which touch _client and _stream.
        /// </summary>
        private readonly Object _clientLock = new Object();
        private Int32 _port;
        private String _server;
        private Boolean _listening;
        private TcpClient _client;
        private NetworkStream _stream;
        /// <summary>
        /// Counts consecutive failed polls. DoListen polls about once a second, so a dead socket is
        /// declared after 21 misses in a row, at least about 21 seconds.
        /// </summary>
        private Int32 _socketNotConnectedCount;
        private const int _maxSocketNotConnectedCount = 20;
        #region Public Methods

        public void Connect(String server, Int32 port)
        {
            _port = port;
            _server = server;
            Connect();
        }

        /// <summary>
        /// TcpClient.Connect sits outside the try, so a refused or unreachable endpoint throws
        /// SocketException to the caller. Only a failure while getting the stream or starting the
        /// listener leads to Reconnect, which runs after the lock is released.
        /// </summary>
        private void Connect()
        {
            var retry = false;
            lock (_clientLock)
            {
                _client = new TcpClient();
                _client.Connect(_server, _port);

                try
                {
                    // Set before the listener thread starts, so its first check sees true.
                    _listening = true;
                    _stream = _client.GetStream();
                    Listen(_stream);
                }
                catch
                {
                    retry = true;
                }
            }

            if (retry)
            {
                Reconnect();
            }
        }

        /// <summary>
        /// Clearing _stream makes the running listener stop at its next pass. With no client the
        /// method just returns, so it can be called when already disconnected.
        /// </summary>
        public void Disconnect()
        {
            lock (_clientLock)
            {
                _listening = false;
                _stream = null;
                if (_client == null)
                    return;

                _client.Close();
                _client.Dispose();
                _client = null;
            }
        }

        /// <summary>
        /// Order matters: the old client is closed and its listener orphaned before Connect opens a
        /// new client with the stored server and port.
        /// </summary>
        private void Reconnect()
        {
            Disconnect();
            Connect();
        }

        private void Listen(NetworkStream stream)
        {
            // Each connect starts a new thread bound to that connection's stream; the old thread
            // ends at its next pass once its stream is no longer the current one or _listening
            // turns false.
            Thread readWorker = new Thread(() => DoListen(stream));
            readWorker.Start();
        }

        /// <summary>
        /// Poll waits up to 1000 microseconds. A socket that reports readable yet has zero bytes
        /// available has been closed by the peer, so only that case returns false. Readable with
        /// data, or not readable, counts as connected.
        /// </summary>
        private bool SocketConnected(Socket s)
        {
            bool part1 = s.Poll(1000, SelectMode.SelectRead);
            bool part2 = s.Available == 0;
            if (part1 && part2)
                return false;
            else
                return true;
        }

        /// <summary>
        /// A missing client counts as disconnected at once. Otherwise more than
        /// _maxSocketNotConnectedCount consecutive failed polls are needed, and any healthy poll
        /// resets the count. The count is zeroed when it fires so the next connection starts fresh.
        /// </summary>
        private bool IsDisconnected()
        {
            if (_client == null || _client.Client == null)
                return true;

            if (!SocketConnected(_client.Client))
            {
                _socketNotConnectedCount++;
            }
            else
            {
                _socketNotConnectedCount = 0;
            }

            if (_socketNotConnectedCount > _maxSocketNotConnectedCount)
            {
                _socketNotConnectedCount = 0;
                return true;
            }

            return false;
        }

        private void DoListen(NetworkStream stream)
        {
            // Set only for a dead socket or a disposed stream; those are the cases that end in
            // Reconnect.
            bool forcedDisconnect = false;
            while (_listening)
            {
                try
                {
                    lock (_clientLock)
                    {
                        // A listener whose connection was closed or replaced ends without
                        // reconnecting; the current connection has its own listener.
                        if (stream != _stream)
                            break;

                        if (IsDisconnected())
                        {
                            forcedDisconnect = true;
                            break;
                        }

                        // A null result means no bytes were waiting on this pass.
                        var messages = ReadStream(stream);
                        if (messages == null)
                            continue;

                        foreach (var message in messages)
                        {
                            // Keys are the MsgType texts from SplitMessages; any other type is
                            // skipped.
                            switch (message.Key)
                            {
                                case "ACK":
                                    SetAckReceived(message.Value);
                                    break;
                                case "NAK":
                                    SetNakReceived(message.Value);
                                    break;
                                case "EVENT":
                                    ConsumeEvent(message.Value);
                                    break;
                            }
                        }
                    }
                }
                catch (ObjectDisposedException e)
                {
                    // A disposed stream means the connection went away under this thread, so it is
                    // reported and then handled like a dead socket.
                    forcedDisconnect = true;
                    HandleException(e);
                    break;
                }
                catch (Exception e)
                {
                    // Other errors are reported and the loop carries on; these include a
                    // FormatException from ReadStream and a reader or callback that throws. The
                    // messages after the failing one in that batch are not dispatched.
                    HandleException(e);
                }
                // 1 second interval between reads.
                Thread.Sleep(1000);
            }

            if (forcedDisconnect)
            {
                try
                {
                    // Reconnect starts a fresh listener thread, after which this one returns.
                    Reconnect();
                }
                catch (SocketException)
                {
                    // Refused: this listener ends, and the next Send retries the reconnect.
                }
            }
        }

        /// <summary>
        /// Drains every waiting byte and tries to split what has arrived. If the text is not yet
        /// whole XML, it waits 100 ms and reads again, keeping the earlier bytes. After at most 10
        /// passes, about one second, it throws FormatException. Returns null when the first pass
        /// finds no data.
        /// </summary>
        private IEnumerable<KeyValuePair<String, String>> ReadStream(NetworkStream stream)
        {
            var loopCount = 0;
            var bytes = new Byte[1024];
            var messages = new List<Byte>();
            List<KeyValuePair<String, String>> valueSplitMessages = null;
            do
            {
                loopCount += 1;
                while (stream.DataAvailable)
                {
                    var byteCount = stream.Read(bytes, 0, bytes.Length);
                    var msgBytes = new Byte[byteCount];
                    Array.Copy(bytes, 0, msgBytes, 0, byteCount);
                    messages.AddRange(msgBytes);
                }

                // If the response is not an empty message, try reading it.
                if (messages.Count == 0 || ScriptProResponseHelper.SplitMessages(Encoding.UTF8.GetString(messages.ToArray(), 0, messages.Count), out valueSplitMessages))
                    return valueSplitMessages;
                // Wait for 100 milliseconds for more response data before retrying.
                Thread.Sleep(100);
            } while (loopCount < 10);

            throw new FormatException("Received message was in invalid format.");
        }

        private void SetAckReceived(String message)
        {
            // The Guid is formatted with "N" (32 hex digits, no hyphens), the same form
            // SetMessageSent gives the outgoing message's identifier.
            var msgUid = new AckResponseReader().Read(message);
            var dispenserMessage = new DispenserMessageDataContract
            {
                Content = message,
                Identifier = msgUid.ToString("N"),
                Type = Ach.DispenserMessageType.General,
                State = Ach.DispenserMessageState.MessageAccepted
            };
            HandleDispenserMessage(dispenserMessage);
        }

        private void SetNakReceived(String message)
        {
            // Same as the ACK path except the state is MessageRefused.
            var msgUid = new NakResponseReader().Read(message);
            var dispenserMessage = new DispenserMessageDataContract
            {
                Content = message,
                Identifier = msgUid.ToString("N"),
                Type = Ach.DispenserMessageType.General,
                State = Ach.DispenserMessageState.MessageRefused
            };
            HandleDispenserMessage(dispenserMessage);
        }

        private void ConsumeEvent(String eventMessage)
        {
            // Only fill events are known. Any other type, including a null from GetEventType,
            // throws, and DoListen's general catch reports it through the exception handler.
            var eventType = ScriptProResponseHelper.GetEventType(eventMessage);
            var dispenserMessage = new DispenserMessageDataContract
            {
                Content = eventMessage,
                State = Ach.DispenserMessageState.EventReceived
            };

            if (eventType == ScriptProMessageEventType.FillEvent)
            {
                dispenserMessage.Type = Ach.DispenserMessageType.FillEvent;
                var fillEvent = new EventResponseReader().Read(eventMessage);
                dispenserMessage.EventObject = fillEvent;
                dispenserMessage.Identifier = fillEvent.RxId;
            }
            else
            {
                throw new Exception(String.Format("Unknown event type {0}.", eventType));
            }

            HandleDispenserMessage(dispenserMessage);
        }

        public void Send(Guid messageUid, Ach.DispenserMessageType messageType, String message)
        {
            // The Sent notice is raised only after the write succeeds. If every attempt fails, a
            // DispenserException propagates and no notice is raised.
            var retryCount = 0;
            Send(messageType, message, ref retryCount);
            SetMessageSent(messageUid, messageType, message);
        }

        /// <summary>
        /// Makes one attempt plus up to three retries. A null _client fails inside the try and
        /// takes the retry path. A retry happens only while the client is null or not connected: it
        /// waits one second, reconnects and recurses with the shared count. A failure on a
        /// connected client, or a fourth failure, throws DispenserException wrapping the latest
        /// error.
        /// </summary>
        private void Send(Ach.DispenserMessageType messageType, String message, ref Int32 retryCount)
        {
            try
            {
                lock (_clientLock)
                {
                    var clientStream = _client.GetStream();
                    var data = Encoding.UTF8.GetBytes(message);
                    clientStream.Write(data, 0, data.Length);
                    clientStream.Flush();
                }
            }
            catch (Exception e)
            {
                if (retryCount < 3)
                {
                    if (_client == null || !_client.Connected)
                    {
                        // 1 second interval between retries.
                        Thread.Sleep(1000);
                        retryCount += 1;
                        // A refused reconnect is swallowed; the recursive Send then fails and uses
                        // up the next retry.
                        try
                        {
                            Reconnect();
                        }
                        catch (SocketException)
                        {
                        }
                        Send(messageType, message, ref retryCount);
                        return;
                    }
                }

                throw new DispenserException(String.Format("Send message '{0}' failed.", messageType), e);
            }
        }

        private void SetMessageSent(Guid uid, Ach.DispenserMessageType messageType, String message)
        {
            var dispenserMessage = new DispenserMessageDataContract
            {
                Content = message,
                Identifier = uid.ToString("N"),
                Type = messageType,
                State = Ach.DispenserMessageState.Sent
            };
            HandleDispenserMessage(dispenserMessage);
        }


        #endregion

        /// <summary>
        /// With no handler set, the exception is dropped.
        /// </summary>
        public void HandleException(Exception exception)
        {
            if (ExceptionHandler != null)
                ExceptionHandler.Invoke(exception);
        }

        public void SetExceptionHandler(Action<Exception> handler)
        {
            ExceptionHandler = handler;
        }


        /// <summary>
        /// The DeviceType stamp is applied only when a callback exists. ACK, NAK and event notices
        /// run on the listener thread with _clientLock held. Sent notices run on the caller's
        /// thread.
        /// </summary>
        public void HandleDispenserMessage(DispenserMessageDataContract dispenserMessage)
        {
            if (DispenserMessageCallback != null)
            {
                dispenserMessage.DeviceType = Infrastructure.DataContract.CDM.Enum.DeviceType.ScriptPro;
                DispenserMessageCallback.Invoke(dispenserMessage);
            }
        }

        public void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback)
        {
            DispenserMessageCallback = callback;
        }
    }
}
