/*
 * Static entry point for analytics: it raises or lowers counters and posts metric values. Each
 * operation has four overloads that fill in defaults and funnel into one private method. A missing
 * category defaults to AnalyticCategory.None, and missing tags default to null. The actual sink is
 * an IDataAnalyticLogger resolved from the global Unity container, so the backend is chosen by
 * that registration rather than here.
 */
using System.Collections.Generic;
using Infrastructure.Common;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Server.Helper.AnalyticData
{
    public static class DataAnalyticLogger
    {
        /// <summary>
        /// The container is asked again on every access, with no caching in this class. The
        /// null-conditional calls below turn a null resolution into a silent no-op.
        /// </summary>
        private static IDataAnalyticLogger Logger => GlobalContainer.Unity.Resolve<IDataAnalyticLogger>();

        #region IncrementMetricCounter

        public static void IncrementMetricCounter(AnalyticMetricType metricName)
        {
            InternalIncrementMetricCounter(metricName, AnalyticCategory.None, null);
        }

        public static void IncrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category)
        {
            InternalIncrementMetricCounter(metricName, category, null);
        }

        public static void IncrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category, AnalyticTag tag)
        {
            // A single tag is wrapped in a one-element list. A null tag becomes a null collection
            // rather than a list holding null, so the sink never receives a null element from this
            // overload.
            InternalIncrementMetricCounter(metricName, category, tag == null ? null : new List<AnalyticTag> { tag });
        }

        public static void IncrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category, IEnumerable<AnalyticTag> tags)
        {
            InternalIncrementMetricCounter(metricName, category, tags);
        }

        private static void InternalIncrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category, IEnumerable<AnalyticTag> tags)
        {
            Logger?.IncrementMetricCounter(metricName, category, tags);
        }

        #endregion

        #region DecrementMetricCounter

        public static void DecrementMetricCounter(AnalyticMetricType metricName)
        {
            InternalDecrementMetricCounter(metricName, AnalyticCategory.None, null);
        }

        public static void DecrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category)
        {
            InternalDecrementMetricCounter(metricName, category, null);
        }

        public static void DecrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category, AnalyticTag tag)
        {
            // Same tag handling as for increments: a null tag means no tags at all.
            InternalDecrementMetricCounter(metricName, category, tag == null ? null : new List<AnalyticTag> { tag });
        }

        public static void DecrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category, IEnumerable<AnalyticTag> tags)
        {
            InternalDecrementMetricCounter(metricName, category, tags);
        }

        private static void InternalDecrementMetricCounter(AnalyticMetricType metricName, AnalyticCategory category, IEnumerable<AnalyticTag> tags)
        {
            Logger?.DecrementMetricCounter(metricName, category, tags);
        }

        #endregion
        #region PostMetricData

        public static void PostMetricData(AnalyticMetricType metricName, string metricValue)
        {
            InternalPostMetricData(metricName, metricValue, AnalyticCategory.None, null);
        }

        public static void PostMetricData(AnalyticMetricType metricName, string metricValue, AnalyticCategory category)
        {
            InternalPostMetricData(metricName, metricValue, category, null);
        }

        public static void PostMetricData(AnalyticMetricType metricName, string metricValue, AnalyticCategory category, AnalyticTag tag)
        {
            // The value stays a string here; converting it to a number is left to the resolved
            // sink.
            InternalPostMetricData(metricName, metricValue, category, tag == null ? null : new List<AnalyticTag> { tag });
        }

        public static void PostMetricData(AnalyticMetricType metricName, string metricValue, AnalyticCategory category, IEnumerable<AnalyticTag> tags)
        {
            InternalPostMetricData(metricName, metricValue, category, tags);
        }

        private static void InternalPostMetricData(AnalyticMetricType metricName, string metricValue, AnalyticCategory category, IEnumerable<AnalyticTag> tags)
        {
            // Like the other private helpers, this does nothing when no logger is resolved. It
            // does not check the value or the tags itself.
            Logger?.PostMetricData(metricName, metricValue, category, tags);
        }

        #endregion
    }
}
