using System;
using System.Activities;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.EventArguments;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Interface defining a workflow
    /// </summary>
    public interface IWorkflow
    {
        /// <summary>
        /// Single event for Data request
        /// </summary>
        WorkflowEventHandler<WorkflowRequestDataArgs> WorkflowRequestDataEvent { get; }

        /// <summary>
        /// Event Failure
        /// </summary>
        WorkflowEventHandler<WorkflowArgs> WorkflowFailureEvent { get; }

        /// <summary>
        /// Event Stash
        /// </summary>
        WorkflowEventHandler<WorkflowArgs> WorkflowStashEvent { get; }

        /// <summary>
        /// Event Milestone
        /// </summary>
        WorkflowEventHandler<WorkflowMilestoneUpdateEventArgs> WorkflowMilestoneUpdateEvent { get; }

        /// <summary>
        /// Event Complete
        /// </summary>
        WorkflowEventHandler<WorkflowCompleteEventArgs> WorkflowCompletedEvent { get; }

        /// <summary>
        /// Generic Workflow event
        /// </summary>
        WorkflowEventHandler<WorkflowBaseEventArgs> WorkflowEvent { get; }

        /// <summary>
        /// Event Tag
        /// </summary>
        WorkflowEventHandler<WorkflowArgs> WorkflowTagEvent { get; }

        /// <summary>
        /// Event Key
        /// </summary>
        WorkflowEventHandler<WorkflowArgs> WorkflowKeyEvent { get; }

        /// <summary>
        /// Event Flag
        /// </summary>
        WorkflowEventHandler<WorkflowArgs> WorkflowFlagEvent { get; }

        /// <summary>
        /// Event DSQ
        /// </summary>
        WorkflowEventHandler<WorkflowBaseEventArgs> WorkflowDsqEvent { get; }

        /// <summary>
        /// WorkflowStateEvent
        /// </summary>
        WorkflowEventHandler<WorkflowArgs> WorkflowStateEvent { get; }

        /// <summary>
        /// MasterWorkflowDataContractChangedEvent
        /// </summary>
        WorkflowEventHandler<MasterWorkflowDataContractChangedEventArgs> MasterWorkflowDataContractChangedEvent { get; }

        /// <summary>
        /// MasterWorkflowHandleCustomActionEvent
        /// </summary>
        WorkflowEventHandler<MasterWorkflowHandleCustomActionEventArgs> MasterWorkflowHandleCustomActionEvent { get; }

        /// <summary>
        /// AllMasterWorkflowDataContractChangedEvent
        /// </summary>
        WorkflowEventHandler<AllMasterWorkflowDataContractChangedEventArgs> AllMasterWorkflowDataContractChangedEvent { get; }

        /// <summary>
        /// The workflow's state, included in each milestone tracking event for convenience
        /// </summary>
        WorkflowState State { get; set; }

        /// <summary>
        /// The workflow node instance ID, included in each milestone tracking event for convenience
        /// </summary>
        long NodeInstanceId { get; }

        /// <summary>
        /// The ID of the workflow instance, assigned by the WF runtime
        /// </summary>
        Guid InstanceId { get; }

        /// <summary>
        /// Get all stashed context
        /// </summary>
        /// <returns></returns>
        List<WorkflowInstanceDataContract> TryGetAllContext();

        /// <summary>
        /// Return data associated with key in the stash
        /// </summary>
        /// <param name="requestName"></param>
        /// <returns></returns>
        object TryGetStash(string requestName);

        /// <summary>
        /// Return all data versioned after the date provided
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        List<WorkflowInstanceDataContract> TryGetAllStash(ref StashVersion date);

        /// <summary>
        /// Add Data in the stash
        /// </summary>
        /// <param name="requestName"></param>
        /// <param name="data"></param>
        WorkflowStash TryAddStash(string requestName, object data);

        /// <summary>
        /// Stash all datas
        /// </summary>
        /// <param name="requests"></param>
        /// <returns></returns>
        StashVersion TryStashAll(Dictionary<string, object> requests);

        /// <summary>
        /// Get The last stash version
        /// </summary>
        StashVersion LastStashVersion { get; }

        /// <summary>
        /// Get the workflow owner
        /// </summary>
        WorkflowOwner Owner { get; }

        /// <summary>
        /// Get the last owner of the workflow
        /// When we return our stash we need not only to update the user viewing the workflow but also the owner that could have closed his workspace
        /// </summary>
        WorkflowOwner LastOwner { get; }

        /// <summary>
        /// Get or set a reference to the active user context on current workflow
        /// </summary>
        IUserContext ActiveUserContext { get; set; }

        /// <summary>
        /// Get or Set the workflow key
        /// </summary>
        KeyIdentifier Key { get; set; }

        /// <summary>
        /// Return the Additionnal Keys
        /// </summary>
        List<AdditionnalKeyIdentifier> AdditionnalKeys { get; }

        /// <summary>
        /// Get the workflow tags
        /// </summary>
        String[] Tags { get; }

        /// <summary>
        /// Get or set the workflow flag
        /// </summary>
        WorkflowFlag Flag { get; set; }

        /// <summary>
        /// Get if the workflow is closable
        /// </summary>
        bool IsWorkflowClosable { get; set; }

        /// <summary>
        /// Get or Set a value indicating whether the workflow is visible or not
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Get or Set whether this workflow can be spied by anyone
        /// </summary>
        bool IsSpyingMode { get; set; }

        /// <summary>
        /// Get or Set the workflow scheduler
        /// </summary>
        IWorkflowScheduler WorkflowScheduler { get; set; }

        /// <summary>
        /// Get workflow Event Manager
        /// </summary>
        IWorkflowEventManager WorkflowEventManager { get; }

        /// <summary>
        /// Get the date of creation of the workflow
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Get or set priority of the workflow
        /// </summary>
        short Priority { get; set; }

        /// <summary>
        /// Process the parameters of the workflow
        /// </summary>
        /// <param name="parameters"></param>        
        /// <param name="master"></param>
        void ProcessParameters(IEnumerable<WorkflowParameter> parameters, IMasterWorkflow master);

        /// <summary>
        /// Create workflow
        /// </summary>
        /// <param name="userContext">Associated user context</param>
        /// <param name="instanceId">Guid to retrieve a previous instance</param>
        void Create(IUserContext userContext, Guid? instanceId);

        /// <summary>
        /// Cancel execution for current workflow
        /// </summary>
        void Cancel();

        /// <summary>
        /// Run workflow
        /// </summary>
        void Run();

        /// <summary>
        /// Update the internal data contract with the value submitted from client
        /// </summary>
        /// <param name="submitDataContract"></param>
        /// <param name="userContext"></param>
        void SetData(IWorkflowSubmitDataContract submitDataContract, IUserContext userContext);

        /// <summary>
        /// Return the type of a request from its name (can be overriden by workflow type)
        /// </summary>
        /// <param name="requestName"></param>
        Type GetRequestType(string requestName);

        /// <summary>
        /// Kill the workflow, remove itself from the workflow manager
        /// </summary>
        void Kill();

        /// <summary>
        /// Get all milestones
        /// </summary>
        /// <returns></returns>
        List<Milestone> GetMilestones();

        /// <summary>
        /// Get Active requests
        /// </summary>
        /// <returns></returns>
        List<string> GetActiveRequests();

        /// <summary>
        /// Return all checkpoint associated with latency
        /// </summary>
        /// <returns></returns>
        List<Checkpoint> GetLatencyCheckpoint();

        /// <summary>
        /// Set workflow Owner and Context
        /// </summary>
        /// <param name="workflowOwner"></param>
        /// <param name="userContext"></param>
        void SetOwnerAndContext(WorkflowOwner workflowOwner, IUserContext userContext);

        /// <summary>
        /// Mandatory to be used when a slave spawn other slave for stash management
        /// </summary>
        void ProcessStash();

        /// <summary>
        /// Set NotificationPool
        /// </summary>
        /// <param name="notificationPool">new pool</param>
        void SetNotificationPool(IWorkflowNotificationPool notificationPool);

        /// <summary>
        /// Callback used for notification response to resume request data
        /// </summary>
        /// <param name="bookmarkName">Bookmark name</param>
        /// <param name="data">Data resumed from notification response</param>
        void ResumeBookmarkCallback(string bookmarkName, object data);

        /// <summary>
        /// Manage notification
        /// </summary>
        /// <param name="response">The notification response to manage</param>    
        /// <param name="batchUniqueId">Batch unique id. (null if we are not in a batch)</param> 
        /// <param name="batchInProgress">Allows to maintain inprogress status when possible using a batch.</param>
        /// <param name="userContext">User context</param>
        void ManageNotification(WorkflowNotificationResponse response, IUserContext userContext, Guid? batchUniqueId = null, bool batchInProgress = false);

        /// Workflow Definition
        WorkflowType WorkflowType { get; }

        /// The observer used inside Workflow Service Instance
        List<WorkflowOwner> Observers { get; }

        /// <summary>
        /// Decides the given user's access to this workflow, with extra context values passed in as
        /// a read-only dictionary.
        /// </summary>
        AccessStatus CheckAccess(IUserContext userContext, IReadOnlyDictionary<string, object> context);

        /// <summary>
        /// Read-only; set by the implementation.
        /// </summary>
        bool IsAutomatic { get; }

        /// <summary>
        /// An int set by the implementation.
        /// </summary>
        int CreationOptions { get; set; }

        /// <summary>
        /// Special definition for a requested action
        /// </summary>
        WorkflowType RequestedActionWorkflowType { get; set; }

        /// <summary>
        /// A method to process slave exception
        /// </summary>
        WorkflowBase.ManageExceptionEvent ManageExceptionHandler { get; set; }
    }
}
