namespace Infrastructure.Workflow.Interfaces.Business.Facade
{
    using System;
    using System.Collections.Generic;

    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.Server.Facades;
    using Infrastructure.Server.Facades.Interfaces;

    using Common.Node;

    using Enums = Infrastructure.Server.Enums;

    /// <summary>
    /// Workflow service facade
    /// </summary>
    public interface IWorkflowServiceFacade : IFacade
    {
        /// <summary>
        /// Set owner of Workflow instance
        /// </summary>
        /// <param name="instanceDataContract">The instance datacontract.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void SetOwner(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Set observer of Workflow instance
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance datacontract.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void SetObserver(WorkflowInstanceDataContract instanceObserverDataContract);

        /// <summary>
        /// Release observer and owner of an instance
        /// </summary>
        /// <param name="instanceDataContract">The instanceDataContract datacontract</param>
        /// <param name="userUniqueId">userUniqueId</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void ReleaseObserverAndOwner(WorkflowInstanceDataContract instanceDataContract, Guid userUniqueId);

        /// <summary>
        /// Try to change the user attached.
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance context</param>
        /// <param name="userUniqueId">userUniqueId</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void KickUser(WorkflowInstanceDataContract instanceObserverDataContract, Guid userUniqueId);

        /// <summary>
        /// Retrieve Workflows List
        /// </summary>
        /// <param name="includeNotVisibleWorkflow">Indicates if all WOrkflow ( Visible or Not) should be retrieve </param>
        /// <returns>Return All Workflow</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract GetList(bool includeNotVisibleWorkflow);

        /// <summary>
        /// Gets the active requests.
        /// </summary>
        /// <param name="instanceDataContract">the instance datacontract</param>
        /// <returns>A list of requests.</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        List<string> GetActiveRequests(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Cancel the running workflowr instance.
        /// </summary>
        /// <param name="instanceDataContract">The instance datacontrct.</param>
        /// <returns>true if workflow instance has to be cancelled</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        bool Cancel(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Gets the notifications.
        /// </summary>
        /// <param name="instanceDataContract">The notification info</param>
        /// <returns>The list of notifications in Json data contract.</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract GetNotifications(WorkflowInstanceDataContract<WorkflowGetNotifications> instanceDataContract);

        /// <summary>
        /// Manage notification for the instance.
        /// </summary>
        /// <param name="instanceJsonDataContract">The workflow json parameter.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void ManageNotification(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Manage notification for the instance.
        /// </summary>
        /// <param name="instanceJsonDataContract">The workflow json parameter.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void ManageBatchNotifications(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Creates the specified instance json data contract.
        /// </summary>
        /// <param name="instanceJsonDataContract">The workflow json parameter.</param>
        /// <returns>the workflow to open</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract Create(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Get the serialization context of the instanceJsonDataContract
        /// </summary>
        /// <param name="instanceJsonDataContract">The instance Json Data Contract</param>
        /// <returns>The create workflow data contract</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        CreateWorkflowDataContract GetCreateWorkflowDataContract(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Create multiple workflow.
        /// </summary>
        /// <param name="instanceJsonDataContract">The instance json data contract.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void CreateBatch(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Exit the instance.
        /// </summary>
        /// <param name="instanceDataContract">The data contract of the instance to stop.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void Exit(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Sets some data in the targeted worklfow.
        /// </summary>
        /// <param name="instanceJsonDataContract">The im to set data.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void SetData(WorkflowJsonDataContract instanceJsonDataContract);

        /// <summary>
        /// Forces the abortion of a workflow.
        /// </summary>
        /// <param name="instanceDataContract">The instance datacontract.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void Kill(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Retrieve the stashed results of an instance.
        /// </summary>
        /// <param name="instanceDataContract">The request to stash results.</param>
        /// <returns>The stashed objects.</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract RetrieveStashes(WorkflowInstanceDataContract<Dictionary<Guid, string>> instanceDataContract);

        /// <summary>
        /// Retrieve the last version of the stashed results of an instance.
        /// </summary>
        /// <param name="instanceDataContract">The request to stash results.</param>
        /// <returns>The stashed objects.</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract RetrieveAllStash(WorkflowInstanceDataContract<StashVersion> instanceDataContract);

        /// <summary>
        /// Retrieve the last version of the context of an instance.
        /// </summary>
        /// <param name="instanceDataContract">The request to stash results.</param>
        /// <returns>The context</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract RetrieveAllContext(WorkflowInstanceDataContract instanceDataContract);

        /// <summary>
        /// Stashes the results from an instance.
        /// </summary>
        /// <param name="instanceJsonDataContract">The request to stash results.</param>
        /// <returns>The stashed version.</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        WorkflowInstanceDataContract<StashVersion> Stash(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Stashes all the results from an instance.
        /// </summary>
        /// <param name="instanceJsonDataContract">The request to stash results.</param>
        /// <returns>The stashed version of the global stash</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        WorkflowInstanceDataContract<StashVersion> StashAll(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Retrieve the stashed result of an instance.
        /// </summary>
        /// <param name="instanceDataContract">The request containing the stash Id to Retrieve.</param>
        /// <returns>The stashed object if exists, null otherwise.</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract RetrieveStash(Request<WorkflowInstanceDataContract<string>> instanceDataContract);

        /// <summary>
        /// Is any workflow is running for the keys.
        /// </summary>
        /// <param name="uniqueIds">uniqueIds</param>
        /// <returns>true if any workflow running for the keys.</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract IsAnyWorkflowRunningForKeys(List<Guid> uniqueIds);

        /// <summary>
        /// Initialize host in redis cache.
        /// </summary>
        /// <param name="applicationNodeParameters">The application node parameters.</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void InitializeHost(ApplicationNodeParameters applicationNodeParameters);

        /// <summary>
        /// Stop the service.
        /// </summary>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void UninitializeHost();

        /// <summary>
        /// Release the observer.
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance Data Contract</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void ReleaseObserver(WorkflowInstanceDataContract instanceObserverDataContract);

        /// <summary>
        /// Release the Owner
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance Data Contract</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void ReleaseOwner(WorkflowInstanceDataContract instanceObserverDataContract);

        /// <summary>
        /// Set workflow as active
        /// </summary>
        /// <param name="request">The request</param>
        /// <returns>Json data contract</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        JsonDataContract SetActiveWorkflow(SetActiveWorkflowDataContract request);

        /// <summary>
        /// Release the observer given a specific user id
        /// </summary>
        /// <param name="instanceObserverDataContract">The instance Data Contract</param>
        /// <param name="userUniqueId">userUniqueId</param>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        void ReleaseObserverUser(WorkflowInstanceDataContract instanceObserverDataContract, Guid userUniqueId);

        /// <summary>
        /// Get workflow attached to specific user
        /// </summary>
        /// <param name="userUniqueId">userUniqueId</param>
        /// <returns>WorkflowItem</returns>
        [FacadeOperation(Enums.FacadeTransactionType.None)]
        WorkflowItem GetActiveWorkflowForUser(Guid userUniqueId);
    }
}
