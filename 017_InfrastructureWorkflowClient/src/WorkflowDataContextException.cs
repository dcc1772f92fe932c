using System;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Thrown when a workflow data context is given data that belongs to another workflow.
    /// </summary>
    public class WorkflowDataContextException : Exception
    {
        public WorkflowDataContextException(Guid instanceId, WorkflowType workflowType, string message)
            : base(string.Format("{0} (workflow {1}, instance {2})", message, workflowType, instanceId))
        {
        }
    }
}
