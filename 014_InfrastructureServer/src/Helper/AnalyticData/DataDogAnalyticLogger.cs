/*
 * Sends analytics to a DogStatsD agent on the local host: counters that rise or fall by one, and
 * gauges set from a string value. Each call starts a thread-pool task that creates, configures and
 * disposes its own DogStatsdService. The caller therefore does not wait, and no client is shared
 * between calls. Metric names are the enum value's name, prefixed with the application name plus
 * the category when the category is not None.
 */
using System.Linq;
using System.Threading.Tasks;
using StatsdClient;

namespace Infrastructure.Server.Helper.AnalyticData
{
    public class DataDogAnalyticLogger : IDataAnalyticLogger
    {
        private const string AgentServerName = "127.0.0.1";
        private const string ApplicationPrefix = "cyvivex";

        public void IncrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category = AnalyticCategory.None, System.Collections.Generic.IEnumerable<AnalyticTag> tags = null)
        {
            Task.Run(() =>
            {
                using (var client = new DogStatsdService())
                {
                    // Each task configures its own client with client-side aggregation left null.
                    // Tags are converted with each AnalyticTag's ToString, and null tags stay null
                    // so none are sent.
                    client.Configure(new StatsdConfig { StatsdServerName = AgentServerName, StatsdPort = 8125, Prefix = GetPrefix(category), ClientSideAggregation = null });
                    var tagsStr = tags?.ToList().Select(t => t.ToString()).ToArray();
                    client.Increment(metricName.ToString(), 1, tags: tagsStr);
                }
            });
        }

        public void DecrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category = AnalyticCategory.None, System.Collections.Generic.IEnumerable<AnalyticTag> tags = null)
        {
            Task.Run(() =>
            {
                using (var client = new DogStatsdService())
                {
                    client.Configure(new StatsdConfig { StatsdServerName = AgentServerName, StatsdPort = 8125, Prefix = GetPrefix(category), ClientSideAggregation = null });
                    var tagsStr = tags?.ToList().Select(t => t.ToString()).ToArray();
                    client.Decrement(metricName.ToString(), 1, tags: tagsStr);
                }
            });
        }

        public void PostMetricData(AnalyticMetricType metricName, string metricValue, AnalyticCategory category = AnalyticCategory.None, System.Collections.Generic.IEnumerable<AnalyticTag> tags = null)
        {
            Task.Run(() =>
            {
                using (var client = new DogStatsdService())
                {
                    client.Configure(new StatsdConfig { StatsdServerName = AgentServerName, StatsdPort = 8125, Prefix = GetPrefix(category), ClientSideAggregation = null });
                    var tagsStr = tags?.ToList().Select(t => t.ToString()).ToArray();
                    // metricValue is parsed with double.Parse under the current culture. A value
                    // that the parse rejects throws inside the background task, not in the caller.
                    client.Gauge(metricName.ToString(), double.Parse(metricValue), tags: tagsStr);
                }
            });
        }

        /// <summary>
        /// Example: category None gives "cyvivex"; a category named Sales gives "cyvivex.Sales".
        /// </summary>
        private string GetPrefix(AnalyticCategory category = AnalyticCategory.None)
        {
            var prefix = ApplicationPrefix;
            if (category != AnalyticCategory.None)
            {
                prefix += "." + category;
            }

            return prefix;
        }
    }
}
