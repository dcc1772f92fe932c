/*
 * Collects workflow tracking records into an in-memory execution path and can also write each
 * record to the message log. The constructor subscribes to the canceled, closed, executing and
 * faulted states of every activity, including implementation-internal ones. Track receives those
 * records from the runtime and keeps activity-state and custom records, while AddExecutionPath
 * lets callers append their own custom records. The logging switch is read from app settings once
 * and cached for every instance.
 */
using Infrastructure.Common.Log;
using System;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Configuration;
using Infrastructure.Workflow.Exceptions;

namespace Infrastructure.Workflow.Interfaces.Workflow
{
	public sealed class ExceptionInfoTracker : TrackingParticipant
	{
        /// <summary>
        /// A static cache of the log switch, shared by every tracker; null means it has not been
        /// read yet.
        /// </summary>
        private static bool? _isLogEnabled;

        public ExceptionInfoTracker()
        {
            TrackingProfile = new TrackingProfile()
            {
                Name = "Exception Tracking Profile",
                ImplementationVisibility = ImplementationVisibility.All,
                Queries =
                {
                    new ActivityStateQuery ()
                    { 
                        ActivityName = "*",
                        States =
                        {
                            ActivityStates.Canceled,
                            ActivityStates.Closed,
                            ActivityStates.Executing,
                            ActivityStates.Faulted
                        }
                    }
                }
            };
        }

        private bool IsLogEnabled()
        {
            if (_isLogEnabled != null)
                return (bool)_isLogEnabled;

            var configurationIsLogEnabled = ConfigurationManager.AppSettings["EnableWindowsServiceLog"];

            bool isLogEnabled = false;

            if (configurationIsLogEnabled != null)
            {
                // A missing or unparsable value leaves the switch false; for example "yes" fails
                // TryParse, so logging stays off.
                bool.TryParse(configurationIsLogEnabled, out isLogEnabled);
            }

            _isLogEnabled = isLogEnabled;

            return (bool)_isLogEnabled;
        }

        private void ConsoleTrack(TrackingRecord record)
        {
            if (IsLogEnabled())
            {
                var trackingRecordStrings = WorkflowException.GetExecutionPathActivityRecords(record);
                foreach (var trackingRecordLog in trackingRecordStrings)
                {
                    MessageLogger.Send("Workflow Tracking Record: " + trackingRecordLog);
                }
            }
        }

        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            ConsoleTrack(record);
            // Other record kinds are still logged by ConsoleTrack but are not added to the path.
            if (record is ActivityStateRecord)
                ExecutionPath.Add((ActivityStateRecord)record);
            else if (record is CustomTrackingRecord)
                ExecutionPath.Add(record as CustomTrackingRecord);
        }

        public readonly List<TrackingRecord> ExecutionPath = new List<TrackingRecord>();

        public void AddExecutionPath(CustomTrackingRecord record)
        {
            ConsoleTrack(record);
            ExecutionPath.Add(record);
        }
    }
}
