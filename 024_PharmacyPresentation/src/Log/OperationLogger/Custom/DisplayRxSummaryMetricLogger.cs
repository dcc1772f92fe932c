/*
 * Times the display and loading of an Rx summary through MetricsLogger. Every call does nothing
 * while metrics recording is off. StartLoadRxSummary remembers which profile is loading in shared
 * static state. The completion calls finish timers only for that same profile, so results from a
 * superseded load are ignored. Only one load is tracked at a time.
 */
using System;

namespace Pharmacy.Presentation.Log.OperationLogger.Custom
{
    public static class DisplayRxSummaryMetricLogger
    {
        #region Fields

        private static Guid _loadingRxProfile;

        #endregion Fields

        #region Public (properties)

        public static bool Enabled
        {
            get { return MetricsLogger.EnableMetricsRecordingToFile; }
        }

        #endregion Public (properties)

        #region Public (methods)

        public static void StartDisplayRxSummary()
        {
            if (!Enabled) return;

            MetricsLogger.StartMetricsLog(MetricsType.DisplayRxSummary);
        }

        public static void StartDisplayRxSummaryWithWorkflowCreation()
        {
            if (!Enabled) return;

            MetricsLogger.StartMetricsLog(MetricsType.DisplayRxSummaryWithWorkflowCreation);
        }

        public static void CompleteDisplayRxSummary()
        {
            if (!Enabled) return;
          
            // Both display timers are closed and written. If one of them was never started, its
            // removal simply finds nothing.
            MetricsLogger.CompleteMetricsLog(MetricsType.DisplayRxSummary, true);
            
            MetricsLogger.CompleteMetricsLog(MetricsType.DisplayRxSummaryWithWorkflowCreation, true);
        }

        public static void StartLoadRxSummary(Guid rxProfileToLoad)
        {
            if (!Enabled) return;

            // A new start replaces any profile still being tracked.
            _loadingRxProfile = rxProfileToLoad;
            MetricsLogger.StartMetricsLog(MetricsType.LoadRxSummary);
            MetricsLogger.StartMetricsLog(MetricsType.LoadRxSummaryTotal);
        }

        public static void CompleteLoadRxSummary(Guid loadedRxProfile)
        {
            if (!Enabled) return;

            // Example: loads start for A and then B; a completion for A no longer matches and is
            // ignored.
            if (_loadingRxProfile == loadedRxProfile)
            {
                MetricsLogger.CompleteMetricsLog(MetricsType.LoadRxSummary, true);  
            }
        }

        public static void CompleteLoadRxSummaryTotal(Guid loadedRxProfile)
        {
            if (!Enabled) return;

            if (_loadingRxProfile == loadedRxProfile)
            {
                // Clearing the id makes a repeated completion for the same profile a no-op.
                _loadingRxProfile = Guid.Empty;
                MetricsLogger.CompleteMetricsLog(MetricsType.LoadRxSummaryTotal, true);
                // This also closes the partial timer in case its own completion never came. If it
                // was already written, nothing happens.
                MetricsLogger.CompleteMetricsLog(MetricsType.LoadRxSummary, true);  
            }
        }

        public static void Clear()
        {
            if (!Enabled) return;

            // Only the tracked id is reset; entries already running in MetricsLogger keep running.
            _loadingRxProfile = Guid.Empty;
        }

        #endregion Public (methods)
    }
}
