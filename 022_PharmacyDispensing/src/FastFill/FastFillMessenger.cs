/*
 * Keeps one TCP connection to the dispenser and turns each Send into a request-reply exchange. The
 * UTF-8 text is written and a MessageSent event is raised. The calling thread then polls the
 * socket about once a second until the first byte of a reply is ACK or NAK, the link is judged
 * lost, or the wait runs out, raising InformationReceived or Error under the same message id.
 * _singleCommunication lets only one message await its reply at a time, while _clientLock keeps
 * Disconnect and Reconnect from replacing the client during a read. Connect(server, port) must
 * come first, because it stores the endpoint every reconnect reuses.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.Dispensing.FastFill
{
    public class FastFillMessenger : IFastFillMessenger
    {
        #region Private fields

        int _port;
        string _server;
        bool _listening;
        TcpClient _client;
        private readonly object _clientLock = new object();
        private readonly object _singleCommunication = new object();
        /// <summary>
        /// Counts consecutive polls that found the peer closed. It survives between Send calls and
        /// resets on any healthy poll.
        /// </summary>
        private int _socketNotConnectedCount;
        private const int _maxSocketNotConnectedCount = 20;

        #endregion

        #region Public Properties

        public Action<Exception> ExceptionHandler { get; private set; }

        public Action<DispenserMessageDataContract> DispenserMessageCallback { get; private set; }

        #endregion

        #region Public Methods

        public void Connect(string server, int port)
        {
            _port = port;
            _server = server;
            Connect();
        }

        public void Disconnect()
        {
            // Clearing _listening first makes a running listen loop stop at its next check.
            _listening = false;
            if (_client == null)
            {
                return;
            }
            lock (_clientLock)
            {
                _client.Close();
                _client.Dispose();
                _client = null;
            }
        }

        public void Send(Guid messageUid, DispenserMessageType messageType, string message)
        {
            lock (_singleCommunication)
            {
                int retryCount = 0;
                Send(messageType, message, ref retryCount);
                SetMessageSent(messageUid, messageType, message);
                // The stream is taken after the write, so it belongs to whichever client a retry
                // may have reconnected.
                DoListen(_client.GetStream(), messageUid);
            }
        }

        public void HandleException(Exception exception)
        {
            if (ExceptionHandler != null)
            {
                ExceptionHandler(exception);
            }
        }

        public void SetExceptionHandler(Action<Exception> exceptionHandler)
        {
            ExceptionHandler = exceptionHandler;
        }

        public void HandleDispenserMessage(DispenserMessageDataContract dispenserMessage)
        {
            // Without a registered callback, the message is dropped and not stamped.
            if (DispenserMessageCallback != null)
            {
                dispenserMessage.DeviceType = DeviceType.FastFill;
                DispenserMessageCallback(dispenserMessage);
            }
        }

        public void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback)
        {
            DispenserMessageCallback = callback;
        }

        #endregion

        #region Private Methods

        private void Connect()
        {
            lock (_clientLock)
            {
                _client = new TcpClient();
                // TcpClient.Connect throws SocketException when the dispenser refuses, leaving
                // _listening as it was.
                _client.Connect(_server, _port);
            }
            _listening = true;
        }

        private void Reconnect()
        {
            Disconnect();
            Connect();
        }

        private bool SocketConnected(Socket s)
        {
            // Poll with 1000 microseconds waits 1 ms. A socket that is readable with no bytes
            // available is the usual sign that the peer closed the connection.
            bool part1 = s.Poll(1000, SelectMode.SelectRead);
            bool part2 = (s.Available == 0);
            if (part1 && part2)
            {
                return false;
            }
            return true;
        }

        private bool IsDisconnected()
        {
            if (_client == null || _client.Client == null)
                return true;
            if (!SocketConnected(_client.Client))
                _socketNotConnectedCount++;
            else
                _socketNotConnectedCount = 0;

            // It takes 21 consecutive closed polls before a disconnect is reported.
            if (_socketNotConnectedCount > _maxSocketNotConnectedCount)
            {
                _socketNotConnectedCount = 0;
                return true;
            }
            return false;
        }

        private void DoListen(NetworkStream stream, Guid messageUniqueId)
        {
            bool needReconnection = false;
            bool listenMessage = true;
            // timeOut counts one-second passes. The check sees 16 on the 17th pass, so an
            // unanswered message gets its NAK after roughly 16 seconds.
            int timeOut = 0;
            while (_listening && listenMessage)
            {
                try
                {
                    byte[] content;
                    lock (_clientLock)
                    {
                        if (IsDisconnected())
                        {
                            needReconnection = true;
                            // Leaving here skips the timeout Nak, so the Nak for this message is
                            // reported here, before the reconnect.
                            SetNakReceived(messageUniqueId);
                            break;
                        }
                        // Reading under _clientLock keeps Disconnect from closing the client
                        // mid-read.
                        content = ReadStream(stream);
                    }
                    // Only the first byte decides; empty reads and other leading bytes just keep
                    // the loop waiting.
                    if (content.Length > 0)
                    {
                        if (content[0] == Constants.FastFillMessageType.Ack)
                        {
                            SetAckReceived(messageUniqueId);
                            listenMessage = false;
                        }
                        else if (content[0] == Constants.FastFillMessageType.Nak)
                        {
                            SetNakReceived(messageUniqueId);
                            listenMessage = false;
                        }

                    }
                }
                catch (ObjectDisposedException objectDisposedException)
                {
                    // A disposed stream or client ends the wait and asks for a reconnect.
                    needReconnection = true;
                    HandleException(objectDisposedException);
                    break;
                }
                catch (Exception exception)
                {
                    // Other errors are reported and polling goes on, still bounded by the timeout.
                    HandleException(exception);
                }

                //15 seconds timeout
                if (listenMessage && timeOut > 15)
                {
                    SetNakReceived(messageUniqueId);
                    listenMessage = false;
                }
                
                // Every pass sleeps a second, including the one that got the reply, so Send
                // returns at least one second after writing.
                Thread.Sleep(1000);
                timeOut++;
            }
            if (needReconnection)
            {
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

        /// <summary>
        /// Drains only what has already arrived, in 1024-byte chunks, and returns an empty array
        /// when nothing is waiting. A reply split across arrivals is read over several passes.
        /// </summary>
        private static byte[] ReadStream(NetworkStream stream)
        {
            byte[] buffer = new byte[1024];
            List<byte> response = new List<byte>();

            while (stream.DataAvailable)
            {
                //This function is responsible for re-assembling the message. 
                //It checks if there is more data to be read from the network and writes it to a buffer.
                //As the input stream is flat we just keep concatenating in the end.
                int numberOfBytesRead = stream.Read(buffer, 0, buffer.Length);
                var messageBytes = new byte[numberOfBytesRead];
                Array.Copy(buffer, 0, messageBytes, 0, numberOfBytesRead);
                response.AddRange(messageBytes);
            }
            return response.ToArray();
        }

        private void SetAckReceived(Guid messageUniqueId)
        {
            // Identifier uses the "N" format, 32 hex digits without hyphens, matching
            // SetMessageSent so listeners can pair the reply with the sent message.
            var dm = new DispenserMessageDataContract
            {
                Identifier = messageUniqueId.ToString("N"),
                Type = DispenserMessageType.Log,
                State = DispenserMessageState.InformationReceived,
            };
            HandleDispenserMessage(dm);
        }

        private void SetNakReceived(Guid messageUniqueId)
        {
            var dm = new DispenserMessageDataContract
            {
                Identifier = messageUniqueId.ToString("N"),
                Type = DispenserMessageType.Log,
                State = DispenserMessageState.Error,
            };
            HandleDispenserMessage(dm);
        }

        private void Send(DispenserMessageType messageType, string message, ref int retryCount)
        {
            try
            {
                NetworkStream stream = _client.GetStream();
                byte[] msg = Encoding.UTF8.GetBytes(message);
                stream.Write(msg, 0, msg.Length);

                stream.Flush();
            }
            catch (Exception exception)
            {
                // Retries only when the client is gone or disconnected. Each retry waits a second,
                // tries to reconnect and writes again, so up to four writes happen before a
                // DispenserException wraps the last error. A failed write on a still-connected
                // client throws at once.
                if (retryCount < 3 &&
                    (_client == null || _client.Connected == false))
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
                     // A refused reconnect is ignored above, so this recursive write fails again
                     // and spends another retry.
                     Send(messageType, message, ref retryCount);
                }
                else
                {
                    throw new DispenserException(string.Format("Send message '{0}' failed.", messageType), exception);
                }
            }
        }

        private void SetMessageSent(Guid uid, DispenserMessageType messageType, string message)
        {
            var dm = new DispenserMessageDataContract
            {
                Content = message,
                Identifier = uid.ToString("N"),
                Type = messageType,
                State = DispenserMessageState.MessageSent,
            };
            HandleDispenserMessage(dm);
        }

        #endregion
    }
}
