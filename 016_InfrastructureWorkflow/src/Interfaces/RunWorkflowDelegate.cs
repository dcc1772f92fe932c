namespace Infrastructure.Workflow.Interfaces
{
    using System;

    /// <summary>
    /// Runs a workflow instance.
    /// </summary>
    /// <param name="workflowInstanceId">The workflow instance id</param>
    /// <param name="tenantId">Tenant Id</param>
    public delegate void RunWorkflowDelegate(Guid workflowInstanceId, int tenantId);

    /// <summary>
    /// Handles an exception raised while running a workflow instance.
    /// </summary>
    /// <param name="workflowInstanceId">The workflow instance id</param>
    /// <param name="tenantId">Tenant Id</param>
    /// <param name="ex">The exception raised</param>
    public delegate void RunWorkflowExceptionDelegate(Guid workflowInstanceId, int tenantId, Exception ex);
}
