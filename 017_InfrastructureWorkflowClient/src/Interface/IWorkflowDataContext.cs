using Infrastructure.Workflow.Client.Enum;
using System;

using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowDataContext
    /// </summary>
    public interface IWorkflowDataContext : IComparable
    {
        /// <summary>
        /// Gets the master identifier.
        /// </summary>
        /// <value>
        /// The master identifier.
        /// </value>
        WorkflowMasterIdentifier MasterIdentifier { get; }

        /// <summary>
        /// Gets the master unique id.
        /// </summary>
        /// <value>
        /// The master unique id.
        /// </value>
        Guid MasterUniqueId { get; }

        /// <summary>
        /// Gets the instance id.
        /// </summary>
        /// <value>
        /// The instance id.
        /// </value>
        Guid InstanceId { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is automatic.
        /// </summary>
        /// <value><c>true</c> if this instance is automatic; otherwise, <c>false</c>.</value>
        bool IsAutomatic { get; }

        /// <summary>
        /// Gets the type of the requested action workflow.
        /// </summary>
        /// <value>The type of the requested action workflow.</value>
        WorkflowType RequestedActionWorkflowType { get; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        String Name { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is spying mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is spying mode; otherwise, <c>false</c>.
        /// </value>
        bool IsSpyingMode { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is initialized.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is initialized; otherwise, <c>false</c>.
        /// </value>
        bool IsInitialized { get; }

        /// <summary>
        /// Gets the type of the workflow.
        /// </summary>
        /// <value>
        /// The type of the workflow.
        /// </value>
        WorkflowType WorkflowType { get; }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        KeyIdentifier Key { get; }

        /// <summary>
        /// Gets additionnal keys.
        /// </summary>
        /// <value>
        /// The additionnal keys.
        /// </value>
        List<AdditionnalKeyIdentifier> AdditionnalKeys { get; }

        /// <summary>
        /// Gets or sets the starting context.
        /// </summary>
        /// <value>The starting context.</value>
        StartingContext? StartingContext { get; set; }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        /// <returns>Return the result of the cancellation.</returns>        
        bool Cancel();

        /// <summary>
        /// Gets or sets a value indicating whether this instance can cancel workflow.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can cancel; otherwise, <c>false</c>.
        /// </value>
        bool CanCancelWorkflow { get; set; }

        /// <summary>
        /// Kills this instance.
        /// </summary>
        void Kill();

        /// <summary>
        /// Stashes the specified observe key.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        void Stash(String requestName);

        /// <summary>
        /// Stashes the specified observe key.
        /// </summary>        
        void StashAll();

        /// <summary>
        /// Stash All Async
        /// </summary>
        void StashAllAsync();

        /// <summary>
        /// Retreive the stash for a specific request and apply it to the datacontext
        /// </summary>
        /// <param name="requestName"></param>
        /// <param name="retrieveCallback">The request name  </param>
        void RetrieveStashAsync(String requestName, Action<string> retrieveCallback);

        /// <summary>
        /// Retreive the stash for a specific request and apply it to the datacontext
        /// </summary>
        /// <param name="requestName"></param>
        void RetrieveStash(String requestName);

        /// <summary>
        /// Builds all the stash request.
        /// </summary>
        /// <param name="workflowDataCollection">The workflow data collection.</param>
        void BuildAllStash(WorkflowDataCollectionDataContract workflowDataCollection);

        /// <summary>
        /// Retrieves all stash.     
        /// </summary>
        void RetrieveAllStash();

        /// <summary>
        /// Initialize the data for the specified request name.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="data">The data.</param>
        void InitializeRequestData(String requestName, Object data);      

        /// <summary>
        /// Tries to add the data for the specified request name.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="data">The data.</param>
        void TryAddRequestData(string requestName, object data);

        /// <summary>
        /// Refresh the isolated data request name.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="requestDataContract">The request data contract.</param>
        void RefreshRequestData(string requestName, WorkflowRequestDataContract requestDataContract);

        /// <summary>
        /// Tries the get request data.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="data">The data.</param>
        void TryGetRequestData(string requestName, out Object data);

        /// <summary>
        /// Tries the get request data.
        /// </summary>
        /// <typeparam name="T">Return type</typeparam>
        /// <param name="requestName">Name of the request.</param>
        /// <returns></returns>
        T TryGetRequestData<T>(string requestName) where T : class;

        /// <summary>
        /// Tries the remove request data.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        void TryRemoveRequestData(String requestName);

        /// <summary>
        /// Gets all requests.
        /// </summary>
        /// <returns>
        /// Return all requests in the data context
        /// </returns>
        Dictionary<string, object> GetAllRequests();

        /// <summary>
        /// Gets the request data count.
        /// </summary>
        int RequestDataCount { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is closable.
        /// </summary>
        bool IsClosable { get; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        WorkflowState State { get; }

        /// <summary>
        /// Gets or sets the client state.
        /// </summary>
        /// <value>The client state.</value>
        WorkflowClientState ClientState { get; set; }

        /// <summary>
        /// Gets the tag (Can be a comma delimited list of tags).
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        string Tag { get; }

        /// <summary>
        /// Gets the tags.
        /// </summary>
        /// <value>The tags.</value>
        string[] Tags { get; }

        /// <summary>
        /// Gets the outputs.
        /// </summary>
        IDictionary<string, object> Outputs { get; }

        /// <summary>
        /// Gets the notifications.
        /// </summary>
        List<WorkflowNotification> Notifications { get; }

        /// <summary>
        /// Gets the "safe" notifications as the result, the original collection cannot be modified outside current object.
        /// </summary>
        List<WorkflowNotification> ImmutableNotifications { get; }

        /// <summary>
        /// Gets the milestones.
        /// </summary>
        /// <value>
        /// The milestones.
        /// </value>
        Milestone[] Milestones { get; }

        /// <summary>
        /// Gets the last StashVersion.
        /// </summary>
        StashVersion LastStashVersion { get; }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        void SetData(String requestName);      

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="setDataCallback">The set data callback</param>
        void SetDataAsync(string requestName, Action setDataCallback);       

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="value">value</param>
        void SetData(string requestName, object value);

        /// <summary>
        /// Sets the data async.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="value">The value.</param>
        /// <param name="setDataCallback">The set data callback</param>
        void SetDataAsync(string requestName, object value, Action setDataCallback);     

        /// <summary>
        /// Manage the specified notification.
        /// </summary>        
        /// <param name="manageNotificationRequest">The manage notification request.</param>        
        void ManageNotificationAsync(WorkflowManageNotificationRequest manageNotificationRequest, Action<WorkflowManageNotificationRequest> notificationCallback = null);

        /// <summary>
        /// Manage the specified notification.
        /// </summary>        
        /// <param name="workflowNotification">The workflow notification.</param>        
        void ManageNotificationAsync(WorkflowNotification workflowNotification, Action<WorkflowNotification> notificationCallback = null);

        /// <summary>
        /// Gets the notification data for a given notification and requet name.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="workflowNotification">The workflow notification.</param>
        /// <returns></returns>
        object GetNotificationObjectOrRequestData(string requestName, WorkflowNotification workflowNotification);

        /// <summary>
        /// Refreshes the specified workflow item.
        /// </summary>
        /// <param name="workflowItem">The workflow item.</param>
        /// <param name="applyWorkflow">if set to <c>true</c> [apply workflow].</param>
        void Refresh(WorkflowItem workflowItem, bool applyWorkflow);

        /// <summary>
        /// Refreshes the tags.
        /// </summary>
        /// <param name="tags">The tags.</param>
        void RefreshTags(string[] tags);      

        /// <summary>
        /// Refreshes the key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="additionnalKeys">The additionnal keys.</param>
        void RefreshKey(KeyIdentifier key, List<AdditionnalKeyIdentifier> additionnalKeys);

        /// <summary>
        /// Refreshes the flag.
        /// </summary>
        /// <param name="flag">The flag.</param>
        void RefreshFlag(WorkflowFlag flag);       

        /// <summary>
        /// Refreshes the owner observers.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="observers">The observers.</param>
        void RefreshOwnerObservers(WorkflowOwner owner, List<WorkflowOwner> observers);

        /// <summary>
        /// Refreshes the outputs.
        /// </summary>
        /// <param name="outputs">The outputs.</param>
        void RefreshOutputs(IDictionary<string, object> outputs);

        /// <summary>
        /// Refreshes the state.
        /// </summary>
        /// <param name="state">The state.</param>
        void RefreshState(WorkflowState state);       

        /// <summary>
        /// Refreshes the milestone.
        /// </summary>
        /// <param name="milestone">The milestone.</param>
        void RefreshMilestone(Milestone milestone);   
     
        /// <summary>
        /// Reports the failure.
        /// </summary>
        /// <param name="failureNotification">The failure notification.</param>      
        void ReportFailure(WorkflowNotification failureNotification);

        /// <summary>
        /// Exits the current workflow instance.
        /// </summary>
        void Exit(Action<bool> methodToCall = null);

        /// <summary>
        /// Determines is this workflow is cancelled.
        /// </summary>
        /// <returns>Returns if this workflow is cancelled.</returns>
        bool IsCancelled();

        /// <summary>
        /// Determines whether the specified workflow started data contract is from the same server.
        /// </summary>
        /// <param name="workflowStartedDataContract">The workflow started data contract.</param>
        /// <returns>
        ///   <c>true</c> if the specified workflow started data contract is same workflow server; otherwise, <c>false</c>.
        /// </returns>
        bool IsSameWorkflowServer(WorkflowStartedDataContract workflowStartedDataContract);     

        /// <summary>
        /// Determines whether this workflow is alive.
        /// </summary>
        /// <returns>Returns if this workflow is alive.</returns>
        bool IsAlive();

        /// <summary>
        /// Gets a value indicating whether [ignore notifications].
        /// </summary>
        /// <value><c>true</c> if [ignore notifications]; otherwise, <c>false</c>.</value>
        bool IgnoreNotifications { get; }

        /// <summary>
        /// Add a notification and keep notification collection sorted.
        /// </summary>
        /// <param name="notification"></param>
        void AddNotification(WorkflowNotification notification);

        /// <summary>
        /// Removes the notification.
        /// </summary>
        /// <param name="notification">The notification.</param>
        void RemoveNotification(WorkflowNotification notification);

        /// <summary>
        /// Remove all notification that satisfy the lambda predicate, (in a thread safe way)
        /// </summary>
        /// <param name="removeCondition">Predicate that define the notification to remove</param>
        void RemoveAllNotifications(Func<WorkflowNotification, bool> removeCondition);

        /// <summary>
        /// Gets the "safe" notifications as the result, the original collection cannot be modified outside current object.
        /// </summary>
        /// <returns></returns>
        List<WorkflowNotification> GetSafeNotifications();

        /// <summary>
        /// Sets the instance identifier.
        /// </summary>
        /// <param name="context">The context.</param>
        void SetInstanceIdentifier(WorkflowInstanceDataContract context);
        
        /// <summary>
        /// Sets the active workflow instance identifier and version.
        /// </summary>
        /// <param name="context">The context.</param>
        void SetActiveWorkflowInstanceAndVersion(SetActiveWorkflowDataContract context);

        /// <summary>
        /// Returns the current Workflow data context status
        /// </summary>
        WorkflowDataContextStatus ContextStatus  { get; }

        /// <summary>
        /// Sets the current workflow data context status.
        /// </summary>
        /// <param name="contextStatus">Data context status</param>
        void SetContextStatus(WorkflowDataContextStatus contextStatus);

        /// <summary>
        /// Gets is from merge unmerge workflow.
        /// </summary>
        bool IsFromMergeUnmergeWorkflow { get; set; }

        /// <summary>
        /// Gets the creation date
        /// </summary>
        DateTime CreationDate { get; }

        /// <summary>
        /// Determines if the workflow is a Professional Service service note workflow.
        /// </summary>
        bool IsProfessionalServiceNoteWorkflow { get; }
    }
}
