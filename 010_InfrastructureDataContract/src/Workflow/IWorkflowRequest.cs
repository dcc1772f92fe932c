/*
 * Pairs a workflow instance id with an untyped data contract object that callers must cast.
 */
using System;

namespace Infrastructure.DataContract.Workflow
{
    public interface IWorkflowRequest
    {
        Guid WorkflowInstanceId { get; }
        object DataContract { get; }
    }
}
