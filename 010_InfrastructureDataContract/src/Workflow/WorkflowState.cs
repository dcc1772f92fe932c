/*
 * Names workflow states, with implicit values from 0 to 38 in declaration order; the EnumResource
 * attribute links the enum to the WorkflowState type in Resources.Enum.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Workflow
{
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.WorkflowState))]
    public enum WorkflowState
    {
        /// <summary>
        /// None is 0, the value an unset field of this type holds.
        /// </summary>
        None,
        Created,
        Started,
        Completed,
        Cancelled,
        Aborted,
        Killed,
        Removed,
        Active,
        /// <summary>
        /// CLOSED (9) and Closed (12) are separate members, as are ERROR (18) and Error (21), so a
        /// case-sensitive parse selects one of them by exact casing.
        /// </summary>
        CLOSED,
        Cancel,
        Cancelling,
        Closed,
        Completing,
        Create,
        CreateAborted,
        Discontinued,
        Done,
        ERROR,
        Enabled,
        Ended,
        Error,
        Failed,
        Inprogress,
        Invalidated,
        LOADING,
        Naughty,
        New,
        NotStarted,
        Null,
        Paused,
        Running,
        Sleeping,
        Stash,
        Suspended,
        Terminated,
        UnComplete,
        Undefined,
        WaitingFailed
    }
}
