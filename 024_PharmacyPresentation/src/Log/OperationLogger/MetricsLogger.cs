/*
 * Keeps the process-wide set of running MetricsEntry objects, at most one per MetricsType.
 * Starting a type creates its entry or restarts the existing one. Service-call and client-method
 * notifications go to every running entry. Completing a type removes and stops its entry, either
 * once all its exit points are met or forcibly, and writes the entry's XML on a background task
 * into a per-UTC-day folder under common application data. Workflow execution paths are written
 * the same way as text files.
 */
using Infrastructure.Common;
using static Infrastructure.Common.Helpers.LanguageHelper;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.Log.OperationLogger
{
    /// <summary>
    /// Carries a workflow path to the background task that writes it.
    /// </summary>
    public class WorkflowExecutionPath
    {
        public WorkflowType WorkflowType { get; set; }
        public string ExecutionPath { get; set; }
    }

    public static class MetricsLogger
    {
        #region Fields

        /// <summary>
        /// Serialises metrics file writes coming from concurrent background tasks.
        /// </summary>
        private static readonly object MetricsLogWriterLock = new object();

        /// <summary>
        /// Keyed by type, so starting a type again resets its entry instead of adding a parallel
        /// one. Start and completion lock the dictionary object itself, while the broadcast methods
        /// enumerate it without a lock, which ConcurrentDictionary allows.
        /// </summary>
        internal static readonly ConcurrentDictionary<MetricsType, MetricsEntry> MetricsCollection =
            new ConcurrentDictionary<MetricsType, MetricsEntry>();

        /// <summary>
        /// Set by any start and cleared only when a completion leaves the collection empty. The
        /// client-method calls check it instead of the enable flag.
        /// </summary>
        private static bool _metricsRunning = false;

        #endregion Fields

        #region Public (properties)

        public static bool EnableMetricsRecordingToFile { get; set; }

        #endregion Public (properties)

        #region Public (methods)

        #region Log Metrics

        public static void StartMetricsLog(MetricsType logType)
        {
            if (!EnableMetricsRecordingToFile) return;

            lock (MetricsCollection)
            {
                _metricsRunning = true;
                MetricsEntry metrics;
                if (MetricsCollection.TryGetValue(logType, out metrics))
                {
                    // Restarting discards the calls and exit times already collected for this
                    // type.
                    metrics.Start();
                }
                else
                {
                    MetricsCollection.TryAdd(logType, new MetricsEntry(logType));
                }
            }
        }

        public static void CompleteMetricsLog(MetricsType logType, MetricsExitPoint exitPoint)
        {
            if (!EnableMetricsRecordingToFile) return;

            lock (MetricsCollection)
            {
                MetricsEntry metrics;

                // Example: a ProductSearch completion with ProductSearchStoredProcLoaded records
                // that time and returns false, so the entry stays. A later
                // ProductSearchAutoCompleteDone returns true, so the entry is removed, stopped and
                // written. A missing entry does nothing.
                if (MetricsCollection.TryGetValue(logType, out metrics)
                    && metrics.TriggerCompletionCondition(exitPoint)
                    && MetricsCollection.TryRemove(logType, out metrics))
                {
                    metrics.Stop();
                    if (EnableMetricsRecordingToFile)
                    {
                        // The file is written on a task started through TaskManager, outside this
                        // lock, with the stopped entry passed as the task data.
                        TaskManager.StartNew((taskParameter) => { LogMetricsToFile(taskParameter.Data); }, new TaskParameter<MetricsEntry>(metrics));
                    }
                }
                // This runs whether or not an entry was removed, so _metricsRunning follows the
                // actual contents.
                if (MetricsCollection.Count == 0)
                {
                    _metricsRunning = false;
                }
            }
        }

        public static void LogWorkflowExecutionPath(WorkflowType workflowType, string executionPath)
        {
            executionPath = executionPath?.Trim();
            // A null or whitespace-only path writes nothing.
            if (!EnableMetricsRecordingToFile || string.IsNullOrEmpty(executionPath)) return;

            var workflowExecutionPath = new WorkflowExecutionPath()
            {
                WorkflowType = workflowType,
                ExecutionPath = executionPath
            };
            TaskManager.StartNew((taskParameter) =>
            {
                LogWorkflowExecutionPathToFile((WorkflowExecutionPath)taskParameter.Data);
            }, new TaskParameter<WorkflowExecutionPath>(workflowExecutionPath));
        }

        private static void LogWorkflowExecutionPathToFile(WorkflowExecutionPath workflowExecutionPath)
        {
            if (workflowExecutionPath == null) return;

            // One folder per UTC day. The file name is the workflow type plus a UTC timestamp to
            // ten-thousandths of a second. AppendText appends if two writes produce the same name.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "JALSAVAN", "WorkflowExecutionPath", DateTime.UtcNow.ToString("yyyy-MM-dd"));

            string filename = string.Format("{0}{1:yyyyMMddHHmmssffff}.txt", workflowExecutionPath.WorkflowType.ToString(),
                DateTime.UtcNow);

            string filePath = Path.Combine(path, filename);

            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(path);

            using (TextWriter tw = File.AppendText(filePath))
            {
                tw.WriteLine(workflowExecutionPath.ExecutionPath);
                tw.Close();
            }
        }

        /// <summary>
        /// Forces all ongoing operation metrics to conclude. Used when canceling calls.
        /// </summary>
        public static void CompleteMetricsLog(MetricsType logType, bool logMetric = true)
        {
            if (!EnableMetricsRecordingToFile) return;

            lock (MetricsCollection)
            {
                MetricsEntry metrics;
                // Unlike the exit-point overload, this removes the entry whatever its conditions.
                // A logMetric of false discards the entry without writing it.
                if (MetricsCollection.TryRemove(logType, out metrics))
                {
                    metrics.Stop();
                    if (logMetric && EnableMetricsRecordingToFile)
                    {
                        TaskManager.StartNew((taskParameter) => { LogMetricsToFile(taskParameter.Data); }, new TaskParameter<MetricsEntry>(metrics));
                    }
                }
                if (MetricsCollection.Count == 0)
                {
                    _metricsRunning = false;
                }
            }
        }

        #endregion Log Metrics

        #region Log Operations

        public static void LogServiceCallStarting(string serviceName, Guid identifier)
        {
            if (!EnableMetricsRecordingToFile) return;

            // Every running entry records the call, so overlapping operations each count it.
            foreach (KeyValuePair<MetricsType, MetricsEntry> metric in MetricsCollection)
            {
                metric.Value.LogServiceCallStart(serviceName, identifier);
            }
        }

        public static void LogServiceCallCompleting(long elapsedTime, Guid identifier)
        {
            if (!EnableMetricsRecordingToFile) return;

            foreach (KeyValuePair<MetricsType, MetricsEntry> metric in MetricsCollection)
            {
                metric.Value.LogServiceCallCompletion(elapsedTime, identifier);
            }
        }

        public static Guid LogClientMethodStarting(string methodName)
        {
            // Guid.Empty is returned when nothing is running. Callers pass the returned id back to
            // LogClientMethodCompleting to close the timing.
            if (!_metricsRunning) return Guid.Empty;
            Guid identifier = Guid.NewGuid();

            foreach (KeyValuePair<MetricsType, MetricsEntry> metric in MetricsCollection)
            {
                metric.Value.LogClientMethodStart(methodName, identifier);
            }
            return identifier;
        }

        public static void LogClientMethodCompleting(Guid identifier)
        {
            if (!_metricsRunning) return;
            
            foreach (KeyValuePair<MetricsType, MetricsEntry> metric in MetricsCollection)
            {
                metric.Value.LogClientMethodCompletion(identifier);
            }
        }

        #endregion Log Operations

        #region Misc

        /// <summary>
        /// Turns a millisecond duration into a seconds range whose bucket width grows with the
        /// duration. Example: 1234 ms uses width 250, 1234/250 truncates to 4, giving "1 - 1.25s".
        /// 50 ms gives "0.05 - 0.1s". Negative values fall into the first bucket.
        /// </summary>
        public static string FormatMetricsByRange(long totalTime)
        {
            int rangeCalculatedValue;
            
            if (totalTime < 100)
            {
                rangeCalculatedValue = 50;
            }
            else if (totalTime >= 100 && totalTime < 1000)
            {
                rangeCalculatedValue = 100;
            }
            else if (totalTime >= 1000 && totalTime < 10000)
            {
                rangeCalculatedValue = 250;
            }
            else if (totalTime >= 10000 && totalTime < 20000)
            {
                rangeCalculatedValue = 500;
            }
            else
            {
                rangeCalculatedValue = 1000;
            }
            
            // Integer division truncates to the bucket start before the result is converted to
            // seconds.
            float from = (int)(totalTime / rangeCalculatedValue) * rangeCalculatedValue / (float)1000; 
            float to = ((int)(totalTime / rangeCalculatedValue) + 1) * rangeCalculatedValue / (float)1000;

            // Formatting uses the culture held in CultureConstant.CiEn, so the decimal separator
            // does not depend on the machine.
            return string.Format(CultureConstant.CiEn, "{0} - {1}s" , from, to);
        }

        #endregion Misc

        #endregion Public (methods)

        #region Private (methods)

        private static void LogMetricsToFile(MetricsEntry metrics)
        {
            lock (MetricsLogWriterLock)
            {
                // Each metrics file is named after its metric type and a UTC timestamp, inside a
                // per-day folder.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "JALSAVAN", "OperationMetrics", DateTime.UtcNow.ToString("yyyy-MM-dd"));

                string filename = string.Format("{0}{1:yyyyMMddHHmmssffff}.xml", metrics.LogType.ToString(), DateTime.UtcNow);

                string filePath = Path.Combine(path, filename);

                Directory.CreateDirectory(path);

                // Holding the lock around creation and writing keeps concurrent tasks from
                // interleaving in the same file.
                using (TextWriter tw = File.AppendText(filePath))
                {
                    tw.WriteLine(metrics.GetPerformanceLog());
                    tw.Close();
                }
            }
        }

        #endregion Private (methods)
    }
}
