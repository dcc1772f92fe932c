#region using directives

using System;
using Infrastructure.DataContract.Workflow;

#endregion

namespace Infrastructure.Workflow.Client.Event
{
    /// <summary>
    /// WorkflowDeleteEventArgs object definition
    /// </summary>
    public class WorkflowDeleteEventArgs
    {
        /// <summary>
        /// Total number of workflows, as given by the raiser; the type does not check that it is
        /// non-negative.
        /// </summary>
        public int WorkflowTotalCount { get; private set; }

        /// <summary>
        /// Identifies the deleted instance, which may no longer be reachable through a data
        /// context.
        /// </summary>
        public Guid WorkflowInstanceId { get; private set; }

        public WorkflowType WorkflowType { get; private set; }

        /// <summary>
        /// WorkflowDeleteEventArgs event argument constructor
        /// </summary>
        /// <param name="workflowTotalCount">The total count of workflows</param>
        /// <param name="workflowInstanceId">The deleted workflow instance id</param>
        /// <param name="workflowType">The delete workflow type</param>
        public WorkflowDeleteEventArgs(int workflowTotalCount, Guid workflowInstanceId, WorkflowType workflowType)
        {
            WorkflowInstanceId = workflowInstanceId;
            WorkflowTotalCount = workflowTotalCount;
            WorkflowType = workflowType;
        }
    }
}
