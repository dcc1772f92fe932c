// Stand-in for the DogStatsD client (assembly StatsdClient, namespace StatsdClient), written from the
// callers in this project: counters and gauges sent as DogStatsD datagrams over UDP.
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace StatsdClient
{
    /// <summary>Where and how metrics are sent.</summary>
    public class StatsdConfig
    {
        public StatsdConfig()
        {
            StatsdPort = 8125;
        }

        /// <summary>Host name or address of the agent.</summary>
        public string StatsdServerName { get; set; }

        public int StatsdPort { get; set; }

        /// <summary>Put with a dot before every metric name, when set.</summary>
        public string Prefix { get; set; }

        /// <summary>
        /// Client-side aggregation settings; null sends every metric as it comes (this client
        /// always does).
        /// </summary>
        public ClientSideAggregationConfig ClientSideAggregation { get; set; }
    }

    /// <summary>Client-side aggregation settings (not applied: metrics are sent one by one).</summary>
    public class ClientSideAggregationConfig
    {
    }

    /// <summary>
    /// Sends metrics to a DogStatsD agent, one UDP datagram per metric:
    /// <c>prefix.name:value|type[|@rate][|#tag1,tag2]</c>.
    /// </summary>
    public class DogStatsdService : IDisposable
    {
        private readonly Random _random = new Random();
        private UdpClient _udpClient;
        private string _prefix;

        public void Configure(StatsdConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            if (string.IsNullOrEmpty(config.StatsdServerName))
            {
                throw new ArgumentException("The agent's server name is not set.", "config");
            }

            if (_udpClient != null)
            {
                throw new InvalidOperationException("The service is already configured.");
            }

            _prefix = string.IsNullOrEmpty(config.Prefix) ? null : config.Prefix + ".";
            _udpClient = new UdpClient();
            _udpClient.Connect(config.StatsdServerName, config.StatsdPort);
        }

        public void Increment(string statName, int value = 1, double sampleRate = 1.0, string[] tags = null)
        {
            Send(statName, value.ToString(CultureInfo.InvariantCulture), "c", sampleRate, tags);
        }

        public void Decrement(string statName, int value = 1, double sampleRate = 1.0, string[] tags = null)
        {
            Send(statName, (-value).ToString(CultureInfo.InvariantCulture), "c", sampleRate, tags);
        }

        public void Gauge(string statName, double value, double sampleRate = 1.0, string[] tags = null)
        {
            Send(statName, value.ToString("R", CultureInfo.InvariantCulture), "g", sampleRate, tags);
        }

        private void Send(string statName, string value, string type, double sampleRate, string[] tags)
        {
            if (_udpClient == null)
            {
                // Not configured: metrics are dropped, as the agent is optional.
                return;
            }

            if (sampleRate < 1.0 && _random.NextDouble() > sampleRate)
            {
                return;
            }

            var datagram = new StringBuilder();
            datagram.Append(_prefix).Append(statName).Append(':').Append(value).Append('|').Append(type);
            if (sampleRate < 1.0)
            {
                datagram.Append("|@").Append(sampleRate.ToString(CultureInfo.InvariantCulture));
            }

            if (tags != null && tags.Length > 0)
            {
                datagram.Append("|#").Append(string.Join(",", tags));
            }

            var bytes = Encoding.UTF8.GetBytes(datagram.ToString());
            try
            {
                _udpClient.Send(bytes, bytes.Length);
            }
            catch (SocketException)
            {
                // UDP metrics are fire and forget; an absent agent loses them.
            }
        }

        public void Dispose()
        {
            if (_udpClient != null)
            {
                _udpClient.Close();
                _udpClient = null;
            }
        }
    }
}
