/*
 * Keeps one TCP connection to the dispenser and runs each exchange synchronously. Send writes the
 * message, reports it as Sent through the message callback, then polls the same stream until a
 * reply carries Ack or Nak in its third '|' field or the wait runs out. Results go out as AckNack
 * records marked ProcessedOk or ProcessedWithErrors, keyed by the message id in "N" format.
 * _singleCommunication lets only one send-and-wait run at a time, and _clientLock keeps a
 * reconnect from swapping the TcpClient during a check or read. Connect(server, port) must run
 * before Send, since Send uses _client and the stored host and port.
 */
namespace Pharmacy.Dispensing.KirbyLesterKLSR
{
    using System;
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Constants;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.DataContract.Dispenser;

    public class KirbyLesterKLSRMessenger : IKirbyLesterKLSRMessenger
    {
        /// <summary>
        /// IsDisconnected reports a drop only on the 21st failed check in a row; the count is a
        /// field, so it carries over from one listen to the next.
        /// </summary>
        private const int _maxSocketNotConnectedCount = 20;
        private readonly object _clientLock = new object();
        private readonly object _singleCommunication = new object();
        private int _port;
        private string _server;
        /// <summary>
        /// Cleared by Disconnect, which makes a running DoListen loop stop at its next pass.
        /// </summary>
        private bool _listening;
        private TcpClient _client;
        private int _socketNotConnectedCount;

        public Action<Exception> ExceptionHandler { get; private set; }
        public Action<DispenserMessageDataContract> DispenserMessageCallback { get; private set; }

        public void Connect(string server, int port)
        {
            _port = port;
            _server = server;
            Connect();
        }
        
        /// <summary>
        /// A fresh TcpClient is created on each call; if TcpClient.Connect throws, the exception
        /// propagates and _listening keeps its previous value.
        /// </summary>
        private void Connect()
        {
            lock (_clientLock)
            {
                _client = new TcpClient();
                _client.Connect(_server, _port);
            }

            _listening = true;
        }

        /// <summary>
        /// _listening is cleared before the null check, so listening stops even when there is no
        /// client to close.
        /// </summary>
        public void Disconnect()
        {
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


        private void Reconnect()
        {
            Disconnect();
            Connect();
        }

        /// <summary>
        /// Poll waits up to 1000 microseconds; a socket that is readable yet has zero bytes
        /// available means the peer closed, so it counts as not connected.
        /// </summary>
        private bool SocketConnected(Socket s)
        {
            var part1 = s.Poll(1000, SelectMode.SelectRead);
            var part2 = (s.Available == 0);
            if (part1 && part2)
                return false;
            else
                return true;
        }

        /// <summary>
        /// A missing client counts as disconnected at once, while a live socket that fails the poll
        /// only raises the counter.
        /// </summary>
        private bool IsDisconnected()
        {
            if (_client == null || _client.Client == null)
            {
                return true;
            }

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

        

        /// <summary>
        /// Each pass, under _clientLock, checks the connection and drains the bytes waiting on the
        /// stream. It then strips the begin and end characters and splits on '|'. A reply such as
        /// begin "x|y|" Ack end splits into three parts, and the single-character third part
        /// decides between Ack and Nak. A detected drop or a disposed stream sends Nak or an
        /// exception report and schedules a reconnect. Other exceptions are reported and the loop
        /// continues. Passes are one second apart, and at the 17th pass, with retryCount at 16, Nak
        /// is sent and the loop ends. If Disconnect clears _listening first, the loop ends without
        /// an Ack or Nak record.
        /// </summary>
        private void DoListen(NetworkStream stream, Guid messageUniqueId)
        {
            bool callReconnect = false;
            bool keepReading = true;
            int retryCount = 0;
            while (_listening && keepReading)
            {
                try
                {
                    byte[] incoming;
                    lock (_clientLock)
                    {
                        if (IsDisconnected())
                        {
                            callReconnect = true;
                            SetNakReceived(messageUniqueId);
                            break;
                        }
                        incoming = ReadStream(stream);
                    }

                    if (incoming.Length != 0)
                    {
                        string[] messageParts = Encoding.UTF8.GetString(incoming, 0, incoming.Length)
                            .Replace("\u0002", string.Empty)
                            .Replace("\u0003", string.Empty)
                            .Split('|');
                        if (messageParts.Length >= 3)
                        {
                            if (messageParts[2] != null && messageParts[2].Length == 1 &&
                                messageParts[2][0] == KirbyLesterKLSRMessageType.Ack)
                            {
                                SetAckReceived(messageUniqueId);
                                keepReading = false;
                                break;
                            }
                            if (messageParts[2] != null && messageParts[2].Length == 1 &&
                                messageParts[2][0] == KirbyLesterKLSRMessageType.Nak)
                            {
                                SetNakReceived(messageUniqueId);
                                keepReading = false;
                                break;
                            }
                        }
                    }
                }
                catch (ObjectDisposedException objectDisposedException)
                {
                    callReconnect = true;
                    HandleException(objectDisposedException);
                    break;
                }
                catch (Exception exception)
                {
                    HandleException(exception);
                }

                if (retryCount > 15)
                {
                    SetNakReceived(messageUniqueId);
                    keepReading = false;
                }
                Thread.Sleep(1000);
                retryCount++;
            }
            if (callReconnect)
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
        /// Only reads what has already arrived, so it never blocks; it returns an empty array when
        /// nothing is waiting.
        /// </summary>
        private static byte[] ReadStream(NetworkStream stream)
        {
            byte[] buffer = new byte[1024];
            List<byte> incoming = new List<byte>();
            while (stream.DataAvailable)
            {
                int read = stream.Read(buffer, 0, buffer.Length);
                byte[] fragment = new byte[read];
                Array.Copy(buffer, 0, fragment, 0, read);
                incoming.AddRange(fragment);
            }
            return incoming.ToArray();
        }

        private void SetAckReceived(Guid messageUniqueId)
        {
            DispenserMessageDataContract dataContract = new DispenserMessageDataContract
            {
                Identifier = messageUniqueId.ToString("N"),
                Type = DispenserMessageType.AckNack,
                State = DispenserMessageState.ProcessedOk
            };
            HandleDispenserMessage(dataContract);
        }

        private void SetNakReceived(Guid messageUniqueId)
        {
            DispenserMessageDataContract dataContract = new DispenserMessageDataContract
            {
                Identifier = messageUniqueId.ToString("N"),
                Type = DispenserMessageType.AckNack,
                State = DispenserMessageState.ProcessedWithErrors
            };
            HandleDispenserMessage(dataContract);
        }

        /// <summary>
        /// The order is write, report Sent, then wait for the reply; _client is read again after
        /// the write because the private Send may have replaced it by reconnecting.
        /// </summary>
        public void Send(Guid messageUid, DispenserMessageType messageType, string message)
        {
            lock (_singleCommunication)
            {
                int retryCount = 0;
                Send(messageType, message, ref retryCount);
                SetMessageSent(messageUid, messageType, message);
                DoListen(_client.GetStream(), messageUid);
            }
        }

        /// <summary>
        /// Reconnects and retries only when the client is null or not connected, sleeping one
        /// second before each attempt and allowing up to three retries, so four attempts in all. A
        /// failure at retryCount 3, or any failure on a connected client, is rethrown as
        /// DispenserException with the original exception inside. A refused reconnect is ignored
        /// here so that the next attempt raises the failure.
        /// </summary>
        private void Send(DispenserMessageType messageType, string message, ref int retryCount)
        {
            try
            {
                NetworkStream stream = _client.GetStream();
                byte[] byteMessage = Encoding.UTF8.GetBytes(message);
                stream.Write(byteMessage, 0, byteMessage.Length);
                stream.Flush();
            }
            catch (Exception exception)
            {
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
                        Send(messageType, message, ref retryCount);
                        return;
                    }
                }
                throw new DispenserException($"Send message '{messageType}' failed.", exception);
            }
        }

        /// <summary>
        /// Unlike the Ack and Nak records, this one carries the message text in Content and the
        /// caller's message type.
        /// </summary>
        private void SetMessageSent(Guid uid, DispenserMessageType messageType, string message)
        {
            DispenserMessageDataContract dataContract = new DispenserMessageDataContract
            {
                Content = message,
                Identifier = uid.ToString("N"),
                Type = messageType,
                State = DispenserMessageState.Sent
            };
            HandleDispenserMessage(dataContract);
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

        /// <summary>
        /// DeviceType is stamped on the record only when a callback is set; without a callback the
        /// record is dropped.
        /// </summary>
        public void HandleDispenserMessage(DispenserMessageDataContract dispenserMessage)
        {
            if (DispenserMessageCallback != null)
            {
                dispenserMessage.DeviceType = Infrastructure.DataContract.CDM.Enum.DeviceType.KirbyLesterKLSR;
                DispenserMessageCallback(dispenserMessage);
            }
        }

        public void SetDispenserMessageCallback(Action<DispenserMessageDataContract> callback)
        {
            DispenserMessageCallback = callback;
        }
    }
}
