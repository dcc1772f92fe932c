using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.Dispensing.Tests
{
    /// <summary>
    /// A device on 127.0.0.1 for the tests: accepts one connection, reads one request until it is
    /// complete and writes back the reply the test gives.
    /// </summary>
    internal sealed class LoopbackDevice : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient _client;

        public LoopbackDevice()
        {
            _listener.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// The next connection made to the device, as it is; the caller closes it.
        /// </summary>
        public TcpClient Accept()
        {
            return _listener.AcceptTcpClient();
        }

        /// <summary>
        /// Runs in the background; the task gives the request as received.
        /// </summary>
        public Task<string> Answer(Func<string, bool> isComplete, Func<string, string> reply)
        {
            return Task.Run(() =>
            {
                _client = _listener.AcceptTcpClient();
                var stream = _client.GetStream();
                var received = new StringBuilder();
                var buffer = new byte[4096];
                while (!isComplete(received.ToString()))
                {
                    var count = stream.Read(buffer, 0, buffer.Length);
                    if (count == 0)
                    {
                        break;
                    }
                    received.Append(Encoding.UTF8.GetString(buffer, 0, count));
                }

                var answer = Encoding.UTF8.GetBytes(reply(received.ToString()));
                stream.Write(answer, 0, answer.Length);
                stream.Flush();
                return received.ToString();
            });
        }

        public void Dispose()
        {
            if (_client != null)
            {
                _client.Close();
            }
            _listener.Stop();
        }
    }

    /// <summary>
    /// Collects the dispenser messages a messenger reports through its callback, from any thread.
    /// </summary>
    internal sealed class MessageSink
    {
        private readonly List<DispenserMessageDataContract> _messages = new List<DispenserMessageDataContract>();

        public void Add(DispenserMessageDataContract message)
        {
            lock (_messages)
            {
                _messages.Add(message);
                Monitor.PulseAll(_messages);
            }
        }

        /// <summary>
        /// The first message received that matches, waiting up to 20 seconds for it; null if none.
        /// </summary>
        public DispenserMessageDataContract WaitFor(Func<DispenserMessageDataContract, bool> match)
        {
            var end = DateTime.UtcNow.AddSeconds(20);
            lock (_messages)
            {
                while (true)
                {
                    var found = _messages.FirstOrDefault(match);
                    var left = end - DateTime.UtcNow;
                    if (found != null || left <= TimeSpan.Zero)
                    {
                        return found;
                    }
                    Monitor.Wait(_messages, left);
                }
            }
        }
    }
}
