/*
 * Exception for a killed workflow. It wraps a plain Exception with the message "WorkflowKill",
 * passes the workflow type, instance ids and tracked execution path to WorkflowException, and
 * reports ErrorCode.WorkflowKill.
 */
using System;

namespace Infrastructure.Workflow.Exceptions
{
    public class WorkflowKillException : WorkflowException
    {
        public WorkflowKillException(DataContract.Workflow.WorkflowType type, Guid instanceId, Guid masterInstanceId, System.Collections.Generic.List<System.Activities.Tracking.TrackingRecord> executionPath)
            : base(new Exception("WorkflowKill"), type, instanceId, masterInstanceId, executionPath)
        {
        }

        public override DataContract.Enum.ErrorCode ErrorCode
        {
            get { return DataContract.Enum.ErrorCode.WorkflowKill; }
        }
    }
}
