/*
 * Records analytic metrics by raising or lowering a counter or by posting a value, each under a
 * metric type. The category defaults to None and the tags to null.
 */
using System.Collections.Generic;

namespace Infrastructure.Server.Helper.AnalyticData
{
    public interface IDataAnalyticLogger
    {
        void DecrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category = AnalyticCategory.None, IEnumerable<AnalyticTag> tags = null);

        void IncrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category = AnalyticCategory.None, IEnumerable<AnalyticTag> tags = null);

        /// <summary>
        /// The value is a string, so callers convert numbers or durations before posting.
        /// </summary>
        void PostMetricData(AnalyticMetricType metricName, string metricValue, AnalyticCategory category = AnalyticCategory.None, IEnumerable<AnalyticTag> tags = null);
    }
}
