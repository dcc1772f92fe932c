/*
 * Wraps a failure raised while a workflow instance ran, keeping the inner exception with the
 * instance id, the master instance id and the execution path's tracking records. The message is
 * built by the static GetMessage before the base constructor runs, and GetMessage turns each
 * record into text through GetExecutionPathActivityRecords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Activities.Tracking;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;

using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Exceptions
{
    public class WorkflowException : Exception, IDiagnosticExceptionInfo
    {
        /// <summary>
        /// The message is fixed from the arguments here, so later changes to the list do not alter
        /// it; executionPath must not be null because GetMessage enumerates it.
        /// </summary>
        public WorkflowException( Exception e, WorkflowType type, Guid instanceId, Guid masterInstanceId, List<TrackingRecord> executionPath)
            : base(GetMessage (type, instanceId , masterInstanceId , executionPath) , e)
        {
            this.ExecutionPath = executionPath;
            this.InstanceId = instanceId;
            this.MasterInstanceId = masterInstanceId;
        }

        public List<TrackingRecord> ExecutionPath { get; private set; }

        public Guid InstanceId { get; private set; }

        public Guid MasterInstanceId { get; private set; }

        /// <summary>
        /// Virtual so subclasses can report another code; this type always reports
        /// ErrorCode.WorkflowException.
        /// </summary>
        public virtual ErrorCode ErrorCode
        { 
            get
            {
                return ErrorCode.WorkflowException;
            }
        }

        public static string GetMessage(WorkflowType type, Guid instanceId, Guid masterInstanceId, IEnumerable<TrackingRecord> executionPath)
        {
            StringBuilder message = new StringBuilder();

            message.AppendLine();

            message.Append(type.ToString());
            message.AppendLine();

            // An empty master id leaves out the master line.
            if (masterInstanceId != Guid.Empty)
            {
                message.Append("Master Instance Id : ");
                message.Append(masterInstanceId);
                message.AppendLine();
            }

            message.Append("Instance Id : ");
            message.Append(instanceId);
            message.AppendLine();

            // first stays true only for an empty path, which then skips the closing line break.
            bool first = true;
            foreach (var record in executionPath)
            {
                first = false;
                message.AppendLine();
                // A record's strings are appended with no separator, so custom data pairs follow
                // the record name on one line.
                foreach (var s in GetExecutionPathActivityRecords(record))
                {
                    message.Append(s);
                }
            }
            if(!first)
            {
                message.AppendLine();
            }
            return message.ToString();
        }

        public static List<string> GetExecutionPathActivityRecords(TrackingRecord trackingRecord)
        {
            List<string> result = new List<string>();
            // Only activity-state and custom records produce text; any other record type yields an
            // empty list.
            ActivityStateRecord record = trackingRecord as ActivityStateRecord;
            if (record != null)
            {
                result.Add(string.Format("{0} {1} {2}", record.EventTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), record.Activity.Name, record.State));
            }
            else
            {
                CustomTrackingRecord customRecord = trackingRecord as CustomTrackingRecord;
                if (customRecord != null)
                {
                    result.Add(string.Format("{0} {1}", customRecord.EventTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), customRecord.Name));
                    foreach (var d in customRecord.Data)
                    {
                        // The leading space separates pairs, e.g. a record named Step with data
                        // {count: 3} renders as "<time> Step count:3".
                        result.Add(string.Format(" {0}:{1}", d.Key, d.Value));
                    }
                }
            }
            return result;
        }

    
    }
}
