namespace Infrastructure.Workflow.Interfaces.Business.Component
{
    using System;
    using System.Collections.Generic;

    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.Server.Interface.Component;

    using Common.Node;

    /// <summary>
    /// Workflow component
    /// </summary>
    public interface IWorkflowServiceComponent : IComponent
    {
        /// <summary>
        /// Set owner of Workflow instance
        /// </summary>
        /// <param name="instanceOwnnerDataContract">The instance datacontract.</param>
        void SetOwner(WorkflowInstanceDataContract instanceOwnnerDataContract);

        /// <summary>
        /// Set observer of Workflow instance
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance datacontract.</param>
        void SetObserver(WorkflowInstanceDataContract instanceObserverDataContract);

        /// <summary>
        /// Gets the notifications.
        /// </summary>
        /// <param name="instanceDataContract">The notification info</param>
        /// <returns>The list of notifications in Json data contract.</returns>
        JsonDataContract GetNotifications(WorkflowInstanceDataContract<WorkflowGetNotifications> instanceDataContract);

        /// <summary>
        /// Gets the workflow list.
        /// </summary>
        /// <param name="includeNotVisibleWorkflow">Indicate if not visible workflow in list should be included</param>
        /// <returns>The workflow item list .</returns>
        JsonDataContract GetList(bool includeNotVisibleWorkflow);

        /// <summary>
        /// Gets the active requests.
        /// </summary>
        /// <param name="instanceDataContract">the instance datacontract</param>
        /// <returns>A list of request.</returns>
        List<string> GetActiveRequests(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Cancel the running workflow.
        /// </summary>
        /// <param name="instanceDataContract">The intance datacontract.</param>
        /// <returns>A booleand indicating if the worflow was cancelled.</returns>
        bool Cancel(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Manage notification for the instance.
        /// </summary>
        /// <param name="instanceJsonDataContract">The workflow json parameter.</param>
        void ManageNotification(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Manage notification for the instance.
        /// </summary>
        /// <param name="instanceJsonDataContract">The workflow json parameter.</param>
        void ManageBatchNotifications(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Creates the specified instance json data contract.
        /// </summary>
        /// <param name="instanceJsonDataContract">The workflow json parameter.</param>
        /// <returns>Workflow to open</returns>
        JsonDataContract Create(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Create multiple workflow.
        /// </summary>
        /// <param name="instanceJsonDataContract">The instance json data contract.</param>
        void CreateBatch(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Exit the instance.
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance info.</param>
        void Exit(WorkflowInstanceDataContract instanceObserverDataContract);

        /// <summary>
        /// Sets some data in the targeted workflow.
        /// </summary>
        /// <param name="instanceJsonDataContract">The request to set data.</param>
        void SetData(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Forces the abortion of a workflow.
        /// </summary>
        /// <param name="instanceDataContract">The instance datacontract.</param>
        void Kill(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Retrieve the stashed results of an instance.
        /// </summary>
        /// <param name="instanceDataContract">The request to stash results.</param>
        /// <returns>The stashed objects.</returns>
        JsonDataContract RetrieveStashes(WorkflowInstanceDataContract<Dictionary<Guid, string>> instanceDataContract);

        /// <summary>
        /// Retrieve the last version of the stashed results of an instance.
        /// </summary>
        /// <param name="instanceDataContract">The request to stash results.</param>
        /// <returns>The stashed objects.</returns>
        JsonDataContract RetrieveAllStash(WorkflowInstanceDataContract<StashVersion> instanceDataContract);

        /// <summary>
        /// Retrieve the last version of the context of an instance.
        /// </summary>
        /// <param name="instanceDataContract">The request to stash results.</param>
        /// <returns>The stashed objects.</returns>
        JsonDataContract RetrieveAllContext(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Stashes the results from an instance.
        /// </summary>
        /// <param name="instanceJsonDataContract">The request to stash results.</param>
        /// <returns>The stashed version</returns>
        WorkflowInstanceDataContract<StashVersion> Stash(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Stashes all the results from an instance.
        /// </summary>
        /// <param name="instanceJsonDataContract">The request to stash results.</param>
        /// <returns>The stashed version of the global stash</returns>
        WorkflowInstanceDataContract<StashVersion> StashAll(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Retrieve the stashed resut of an instance.
        /// </summary>
        /// <param name="instanceDataContract">The request containing the stash Id to Retrieve.</param>
        /// <returns>The stashed object if it exists, null otherwise.</returns>
        JsonDataContract RetrieveStash(Request<WorkflowInstanceDataContract<string>> instanceDataContract);

        /// <summary>
        /// Is any workflow is running for the keys.
        /// </summary>
        /// <param name="uniqueIds">uniqueIds</param>
        /// <returns>true if any workflow running for the keys.</returns>
        JsonDataContract IsAnyWorkflowRunningForKeys(List<Guid> uniqueIds);

        /// <summary>
        /// Initialize host in redis cache
        /// </summary>
        /// <param name="applicationNodeParameters">The application node parameters.</param>
        void InitializeHost(ApplicationNodeParameters applicationNodeParameters);

        /// <summary>
        /// Stop the service
        /// </summary>
        void UninitializeHost();

        /// <summary>
        /// Release the observer
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance Data Contract</param>
        void ReleaseObserver(WorkflowInstanceDataContract instanceObserverDataContract);

        /// <summary>
        /// Release the Owner
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance Data Contract</param>
        void ReleaseOwner(WorkflowInstanceDataContract instanceObserverDataContract);

        /// <summary>
        /// Get the serialization context of the instanceJsonDataContract
        /// </summary>
        /// <param name="instanceJsonDataContract">The instance Json Data Contract</param>
        /// <returns>The create workflow data contract</returns>
        CreateWorkflowDataContract GetCreateWorkflowDataContract(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// SetActiveWorkflow of the instance
        /// </summary>
        /// <param name="request">request with param</param>
        /// <returns>True if ok</returns>
        JsonDataContract SetActiveWorkflow(SetActiveWorkflowDataContract request);

        /// <summary>
        /// Release the Owner and Observer
        /// </summary>
        /// <param name="instanceDataContract">The instance Data Contract</param>
        /// <param name="userUniqueId">The userUniqueId</param>
        void ReleaseObserverAndOwner(WorkflowInstanceDataContract instanceDataContract, Guid userUniqueId);

        /// <summary>
        /// Release the observer given a specific user id
        /// </summary>
        /// <param name="instanceDataContract">The instance Data Contract</param>
        /// <param name="userUniqueId">The userUniqueId</param>
        void ReleaseObserver(WorkflowInstanceDataContract instanceDataContract, Guid userUniqueId);

        /// <summary>
        /// Try to change the user activate on the server for the instance
        /// </summary>
        /// <param name="instanceDataContract">The instance context</param>
        /// <param name="userUniqueId">The userUniqueId</param>
        void KickUser(WorkflowInstanceDataContract instanceDataContract, Guid userUniqueId);

        /// <summary>
        /// Gets the workflow item for a specific user id
        /// </summary>
        /// <param name="userUniqueId">User id to find active workflow</param>
        /// <returns>The workflow item for this user or null</returns>
        WorkflowItem GetActiveWorkflowForUser(Guid userUniqueId);
    }
}
