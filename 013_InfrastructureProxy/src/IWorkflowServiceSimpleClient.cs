/*
 * Declares synchronous operations on workflow instances. These cover creating and cancelling
 * instances, setting and releasing owners and observers, stashing and retrieving saved state,
 * managing notifications, and tracing. Most members take a WorkflowInstanceDataContract or a
 * WorkflowJsonDataContract. Many results come back wrapped in a JsonDataContract rather than as
 * typed objects. The generic WorkflowInstanceDataContract<T> carries a typed payload, and the
 * StashVersion form returned by the stash writers is what RetrieveAllStash accepts.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Proxy
{
    public interface IWorkflowServiceSimpleClient
    {
        /// <summary>
        /// Cancel, Create and several reads return a JsonDataContract, so callers get the result as
        /// a JSON-wrapped contract rather than a typed one.
        /// </summary>
        JsonDataContract Cancel(WorkflowInstanceDataContract request);
        JsonDataContract Create(WorkflowJsonDataContract request);
        void CreateBatch(WorkflowJsonDataContract request);
        void DispatchNotification(WorkflowDispatchNotificationDataContract request);
        void Exit(WorkflowInstanceDataContract request);
        List<string> GetActiveRequests(WorkflowInstanceDataContract request);
        WorkflowItem GetActiveWorkflowForUser(Guid request);
        JsonDataContract GetList(bool request);
        JsonDataContract GetNotifications(WorkflowInstanceDataContract<WorkflowGetNotifications> request);
        JsonDataContract IsAnyWorkflowRunningForKeys(List<Guid> request);
        void KickUser(WorkflowInstanceDataContract request);
        void Kill(WorkflowInstanceDataContract request);
        void ManageBatchNotifications(WorkflowJsonDataContract request);
        void ManageNotification(WorkflowJsonDataContract request);
        void ReleaseObserver(WorkflowInstanceDataContract request);
        void ReleaseObserverAndOwner(WorkflowInstanceDataContract request);
        void ReleaseObserverUser(WorkflowInstanceDataContract request);
        void ReleaseOwner(WorkflowInstanceDataContract request);
        JsonDataContract RetrieveAllContext(WorkflowInstanceDataContract request);
        /// <summary>
        /// Accepts the WorkflowInstanceDataContract&lt;StashVersion&gt; shape that Stash and
        /// StashAll return, so a stash result can be passed straight back here.
        /// </summary>
        JsonDataContract RetrieveAllStash(WorkflowInstanceDataContract<StashVersion> request);
        JsonDataContract RetrieveStash(WorkflowInstanceDataContract<string> request);
        /// <summary>
        /// Takes a dictionary keyed by Guid with string values, so several stashes can be requested
        /// in one call, where RetrieveStash takes a single string.
        /// </summary>
        JsonDataContract RetrieveStashes(WorkflowInstanceDataContract<Dictionary<Guid, string>> request);
        JsonDataContract SetActiveWorkflow(SetActiveWorkflowDataContract request);
        void SetData(WorkflowJsonDataContract request);
        void SetObserver(WorkflowInstanceDataContract request);
        void SetOwner(WorkflowInstanceDataContract request);
        WorkflowInstanceDataContract<StashVersion> Stash(WorkflowJsonDataContract request);
        WorkflowInstanceDataContract<StashVersion> StashAll(WorkflowJsonDataContract request);
        TraceResponseDataContract Trace(TraceRequestDataContract request);
    }
}
