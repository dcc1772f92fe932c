using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Cache;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Workflow cache management
    /// </summary>
    public interface IWorkflowListCache
    {
        /// <summary>
        /// Add a workflow in the redis cache
        /// </summary>
        /// <param name="workflowItem">Workflow Item</param>
        /// <param name="isVisible">Indicates if the workflow has to be shown in the workflow list</param>
        void Add(WorkflowItem workflowItem, bool isVisible);

        /// <summary>
        /// Update a workflow in the redis cache
        /// </summary>
        /// <param name="workflowItem">Workflow Item</param>
        /// <param name="updateKey">update key</param>
        void Update(WorkflowItem workflowItem, bool updateKey = false);

        /// <summary>
        /// Delete a workflow in the redis cache
        /// </summary>
        /// <param name="workflowItem">Workflow Item</param>
        /// <param name="isVisible">Indicates if the workflow has to be shown in the workflow list</param>
        void Delete(WorkflowItem workflowItem, bool? isVisible);

        /// <summary>
        /// Delete a workflow in the redis cache
        /// </summary>
        /// <param name="instanceId">Workflow InstanceId</param>
        void ForceDelete(Guid instanceId);

        /// <summary>
        /// Retrieve all workflows from the redis cache
        /// </summary>
        /// <param name="includeNotVisibleWorkflow">Indicates if we need to foreach also workflow not visible in the workflow list</param>
        /// <returns>Workflow List</returns>
        List<WorkflowItem> GetList(bool includeNotVisibleWorkflow);

        /// <summary>
        /// Count workflow visible in the redis cache
        /// </summary>
        /// <returns>count worklfow visible</returns>
        long Count();

        /// <summary>
        /// Count all workflow in the redis cache
        /// </summary>
        /// <returns>count all workflow</returns>
        long CountAll();

        /// <summary>
        /// Reset cache for current host.
        /// </summary>
        /// <param name="host">host to delete</param>
        void Reset(string host);

        /// <summary>
        /// Retrieve all workflows from host in the redis cache.
        /// </summary>
        /// <param name="host">Host name</param>
        /// <returns>Workflow queue</returns>
        IEnumerable<Tuple<WorkflowItem, long>> GetNodeWorkflows(string host);

        /// <summary>
        /// Check if a Unique identifier belong to a key in the cache.
        /// </summary>
        /// <param name="list">list of id</param>
        /// <returns>true if id belong to a key</returns>
        bool AnyKeyExists(List<Guid> list);

        /// <summary>
        /// Retrieve all active host list.
        /// </summary>
        /// <returns>List of host name</returns>
        IEnumerable<string> GetActiveHostList();

        /// <summary>
        /// Get workflow attached to the userUniqueId for the host
        /// </summary>
        /// <param name="userUniqueId">userUniqueId</param>
        /// <returns>Workflow found</returns>
        WorkflowItem GetActiveWorkflowForUser(Guid userUniqueId);

        /// <summary>
        /// Get the host of the cache where the workflow is stored
        /// </summary>
        /// <param name="tenantId">tenantId</param>
        /// <param name="instanceId">workflow instance id</param>
        string GetWorkflowHost(short tenantId, Guid instanceId);
    }
}
