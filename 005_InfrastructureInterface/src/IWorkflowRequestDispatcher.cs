/*
 * Resolves a workflow host string for a tenant and instance, or for a new workflow.
 */
using System;

namespace Infrastructure.Interface
{
  public interface IWorkflowRequestDispatcher
  {
    string GetWorkflowHost(short tenantId, Guid workflowInstanceId);
    string GetNewWorkflowHost();
  }
}
