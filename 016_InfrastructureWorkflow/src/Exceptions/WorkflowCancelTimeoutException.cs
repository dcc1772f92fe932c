/*
 * Exception for a workflow whose cancellation timed out. It wraps a plain Exception with the
 * message "WorkflowCancelTimeout", passes the workflow type, ids and tracked execution path to the
 * base, and reports ErrorCode.WorkflowCancelTimeout.
 */
using System;

namespace Infrastructure.Workflow.Exceptions
{
    public class WorkflowCancelTimeoutException : WorkflowException
    {
        public WorkflowCancelTimeoutException(DataContract.Workflow.WorkflowType type, Guid instanceId, Guid masterInstanceId, System.Collections.Generic.List<System.Activities.Tracking.TrackingRecord> executionPath)
            : base(new Exception("WorkflowCancelTimeout"), type, instanceId, masterInstanceId, executionPath)
        {
        }

        public override DataContract.Enum.ErrorCode ErrorCode
        {
            get { return DataContract.Enum.ErrorCode.WorkflowCancelTimeout; }
        }
    }
}
