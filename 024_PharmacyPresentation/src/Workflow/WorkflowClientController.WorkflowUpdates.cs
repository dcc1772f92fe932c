/*
 * Keeps the client's registry of workflows in step with server notifications. WorkflowList is
 * keyed by master instance id, and each entry holds its master and its slaves. A master is any
 * item whose master id is Guid.Empty. The notification overrides only queue Do* handlers:
 * milestones go on _milestoneUpdateQueue and everything else on _workflowUpdateQueue. Each handler
 * changes WorkflowList or the data contexts and then queues the public event on
 * _workflowUpdateQueuable, so subscribers are notified after the change is made. A full list reply
 * from the server rebuilds the registry. When the current master ends or its server restarts, the
 * active workflow context is reset or a routine for that workflow type runs.
 */
using Infrastructure.Common.Event;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Common.Interface;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Providers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Workflow
{
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowSlaveEventProvider, IWorkflowClientController, IWorkflowProxyBase, IWorkflowDataContextProvider, IPresentationService
    {
        /// <summary>
        /// Runs when a workflow server starts, and drops every tracked master that
        /// IsSameWorkflowServer matches against that server. The keys are gathered first and
        /// removed in a second loop, so nothing is removed during the enumeration of WorkflowList.
        /// </summary>
        private void OnWorkflowServerStarted(WorkflowStartedDataContract workflowStartedDataContract)
        {
            // A null contract or an empty server name is ignored, so nothing is removed.
            if ((null == workflowStartedDataContract) || string.IsNullOrEmpty(workflowStartedDataContract.WorkflowServer))
                return;
            var workflowsToDelete = new List<Guid>();
            foreach (var workflowDataContext in WorkflowList)
            {
                // Entries with no value or no Master cannot be matched against the server and are
                // left alone.
                if ((null == workflowDataContext.Value) || (null == workflowDataContext.Value.Master))
                    continue;
                if (workflowDataContext.Value.Master.IsSameWorkflowServer(workflowStartedDataContract))
                    workflowsToDelete.Add(workflowDataContext.Key);
            }

            foreach (var guid in workflowsToDelete)
            {
                // The current master is compared before RemoveMasterWorkflow runs, so the active
                // context is cleared while the id still matches.
                if ((null != CurrentMasterWorkflowDataContext) && (CurrentMasterWorkflowDataContext.InstanceId == guid))
                    // disable event because active workflow is deleted
                    SetActiveWorkflowContext(new ActiveWorkflowParameters(null), false, null);
                RemoveMasterWorkflow(guid);
                // The type is reported as Unknown because it is not looked up here.
                // GetWorkflowCount runs inside the lambda, so the count is the one at the time the
                // event is raised, not when it is queued.
                _workflowUpdateQueuable.Enqueue(() => _onWorkflowDeleted.RaiseEvent(this,
                    new WorkflowDeleteEventArgs(GetWorkflowCount(), guid, WorkflowType.Unknown)));
            }
        }

        /// <summary>
        /// Returns null for any context that is not a master; OnRefreshWorkflowItems relies on that
        /// null to route a context to the slave branch.
        /// </summary>
        private static IMasterWorkflowDataContext CastMasterWorkflow(IWorkflowDataContext workflowDataContext)
        {
            return workflowDataContext as IMasterWorkflowDataContext;
        }

        /// <summary>
        /// An empty MasterInstanceId marks a master; any other value names the master that owns
        /// this slave.
        /// </summary>
        private static bool IsMasterWorkflow(WorkflowItem workflowItem)
        {
            return workflowItem.MasterInstanceId.Equals(Guid.Empty);
        }

        /// <summary>
        /// Same rule for data contexts, using MasterUniqueId.
        /// </summary>
        private static bool IsMasterWorkflow(IWorkflowDataContext workflowDataContext)
        {
            return workflowDataContext.MasterUniqueId.Equals(Guid.Empty);
        }

        /// <summary>
        /// Masters are added or updated directly. A slave is attached to its master's entry, and if
        /// that master is not tracked the result is null, so no create event follows.
        /// </summary>
        private IWorkflowDataContext AddUpdateWorkflowItem(WorkflowItem item)
        {
            if (IsMasterWorkflow(item))
                return AddUpdateMasterWorkflow(item);
            MasterWorkflow value;
            // If the master is absent, the slave is dropped rather than queued for later.
            return WorkflowList.TryGetValue(item.MasterInstanceId, out value) ? value.AddOrUpdateSlave(item) : null;
        }

        /// <summary>
        /// Adds or refreshes a master entry and returns its Master context.
        /// </summary>
        private IWorkflowDataContext AddUpdateMasterWorkflow(WorkflowItem item)
        {
            var found = WorkflowList.TryGetValue(item.InstanceId, out _);
            // A spying-mode item may only refresh an entry that already exists; it never creates
            // one, and null is returned so no create event is raised.
            if (item.IsSpyingMode && !found)
                return null;

            // The new MasterWorkflow is built first but is only stored when the key is absent.
            // When the key exists, the update lambda refreshes the stored master in place and
            // keeps its slaves.
            var workflow = new MasterWorkflow(this, item);
            workflow = WorkflowList.AddOrUpdate(item.InstanceId, workflow, (guid, onlineWorkflow) =>
            {
                onlineWorkflow.Master.Refresh(item, false);
                return onlineWorkflow;
            });

            var currentMasterWorkflowDataContext = CurrentMasterWorkflowDataContext;
            // The current master data context is also refreshed when it has the same instance id,
            // so the active workflow reflects the new item as well.
            if ((default(IMasterWorkflowDataContext) != currentMasterWorkflowDataContext) && currentMasterWorkflowDataContext.InstanceId.Equals(item.InstanceId))
                currentMasterWorkflowDataContext.Refresh(item, false);
            return workflow.Master;
        }

        /// <summary>
        /// Removes a master and all of its slaves. It first drops the last notification sequence
        /// entry, then removes each slave and queues one delete event per slave, then removes the
        /// master and sets its state to CLOSED. Returns the removed Master context, or null when
        /// the key was not tracked.
        /// </summary>
        protected IWorkflowDataContext RemoveMasterWorkflow(Guid key)
        {
            // force removal of last notification sequence id
            WorkflowsLastNotificationSequenceId.TryRemove(key, out NotificationLastStatus _);

            // force delete for slave
            WorkflowList.TryGetValue(key, out MasterWorkflow masterWorkflow2);
            if (null != masterWorkflow2)
            {
                foreach (var slaveWorkflow in masterWorkflow2.Slave)
                {
                    // The id and type are copied into locals so the queued event does not read the
                    // slave entry after it has been removed. These events use WorkflowList.Count
                    // at the time they are raised.
                    var instanceId = slaveWorkflow.Key;
                    var workflowType = slaveWorkflow.Value.WorkflowType;
                    RemoveSlaveWorkflow(key, instanceId);
                    _workflowUpdateQueuable.Enqueue(() => _onWorkflowDeleted.RaiseEvent(this, new WorkflowDeleteEventArgs(WorkflowList.Count, instanceId, workflowType)));
                }
            }

            // remove workflow
            if (WorkflowList.TryRemove(key, out MasterWorkflow masterWorkflow))
                masterWorkflow.Master.RefreshState(WorkflowState.CLOSED);
            // masterWorkflow is only non-null when TryRemove succeeded.
            return masterWorkflow == null
                ? null
                : masterWorkflow.Master;
        }

        /// <summary>
        /// Returns the slave removed from the named master and remembers it in
        /// _lastSlaveWorkflowRemoved. If the master is not tracked, it returns null and leaves that
        /// field unchanged.
        /// </summary>
        protected IWorkflowDataContext RemoveSlaveWorkflow(Guid masterWorkflowInstanceId, Guid slaveWorkflowInstanceId)
        {
            if (WorkflowList.ContainsKey(masterWorkflowInstanceId))
            {
                _lastSlaveWorkflowRemoved = WorkflowList[masterWorkflowInstanceId].RemoveSlaveWorkflow(slaveWorkflowInstanceId);
                return _lastSlaveWorkflowRemoved;
            }

            return null;
        }

        /// <summary>
        /// Asks the server for the full workflow list; the reply callback passes the items to
        /// OnRefreshWorkflowItems.
        /// </summary>
        public void RefreshWorkflowItems()
        {
            WorkflowSendClientProxy.Send(new SendWorkflowCommand(SendWorkflowCommandType.List), null, new WorkflowInstanceDataContract<bool> { Data = false }, (List<WorkflowItem> workflowItems) => OnRefreshWorkflowItems(workflowItems));
        }

        /// <summary>
        /// Replaces the whole registry with the server list. Contexts are built first and the
        /// collection-updated event is queued. The current master is then cleared, WorkflowList is
        /// emptied and rebuilt from the list. A slave is only kept when its master was added
        /// earlier in the same list. For example, with items [slave S of M, master M], S is dropped
        /// because M is not yet present when S is visited.
        /// </summary>
        protected void OnRefreshWorkflowItems(List<WorkflowItem> workflowItems)
        {
            var workflowDataContexts = workflowItems.Select(workflowItem => CreateWorkflowDataContext(workflowItem)).ToList();
            _workflowItemCollectionUpdateQueue.Enqueue(() => DoWorkflowItemCollectionUpdated(workflowDataContexts));
            SetCurrentMasterWorkflow(null, null, null);
            WorkflowList.Clear();
            workflowDataContexts.ForEach(context =>
            {
                var masterDataContext = CastMasterWorkflow(context);
                if (null != masterDataContext)
                {
                    // don't track master for spying mode
                    var found = WorkflowList.TryGetValue(context.InstanceId, out _);
                    // WorkflowList was just cleared, so found is true only when the same id was
                    // added earlier in this batch. The condition reduces to "not spying, or
                    // already added": a spying-mode master is never the first entry for its id.
                    if ((!context.IsSpyingMode) || ((context.IsSpyingMode) && found))
                        WorkflowList.AddOrUpdate(context.InstanceId, new MasterWorkflow(this, masterDataContext), (guid, masterWorkflow) =>
                        {
                            // On the update path, the stored master is refreshed from the first
                            // raw item with that id.
                            masterWorkflow.Master.Refresh(
                                workflowItems.First(item => item.InstanceId.Equals(context.InstanceId)), false);
                            return masterWorkflow;
                        });
                }
                else if (WorkflowList.ContainsKey(context.MasterUniqueId)) // add to slave dictionary
                    WorkflowList[context.MasterUniqueId].AddOrUpdateSlave(context);
            });
        }

        /// <summary>
        /// Spying-mode contexts are left out of the collection-updated event.
        /// </summary>
        protected void DoWorkflowItemCollectionUpdated(List<IWorkflowDataContext> workflowDataContexts)
        {
            _onWorkflowItemCollectionUpdated.RaiseEvent(this, workflowDataContexts.Where(i => !i.IsSpyingMode).ToList());  // avoid spying mode
        }

        /// <summary>
        /// Milestones use their own queue, so they are handled apart from the other workflow
        /// updates.
        /// </summary>
        protected override void MilestoneUpdate(MilestoneUpdate milestoneUpdate)
        {
            _milestoneUpdateQueue.Enqueue(() => DoMilestoneUpdate(milestoneUpdate));
        }
        /// <summary>
        /// The other notifications all share _workflowUpdateQueue, so they are applied in the order
        /// they arrive.
        /// </summary>
        protected override void WorkflowCreate(WorkflowCreate workflowCreate)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowCreate(workflowCreate), true);
        }

        protected override void WorkflowUpdateTag(WorkflowUpdateTags workflowUpdateTags)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowUpdateTag(workflowUpdateTags), true);
        }

        protected override void WorkflowUpdateOwnerObservers(WorkflowOwnerObservers workflowOwnerObservers)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowUpdateOwnerObservers(workflowOwnerObservers), true);
        }

        protected override void WorkflowDelete(WorkflowDelete workflowDelete)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowDelete(workflowDelete), true);
        }

        protected override void WorkflowUpdateKey(WorkflowKey workflowKey)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowUpdateKey(workflowKey), true);
        }

        protected override void WorkflowUpdateFlag(WorkflowUpdateFlag workflowUpdateFlag)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowUpdateFlag(workflowUpdateFlag), true);
        }

        protected override void WorkflowFailure(WorkflowFailure workflowFailure)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowFailure(workflowFailure), true);
        }

        protected override void WorkflowUpdateState(WorkflowUpdateState workflowUpdateState)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowUpdateState(workflowUpdateState), true);
        }

        protected override void WorkflowKickUser(WorkflowKickUser workflowKickUser)
        {
            _workflowUpdateQueue.Enqueue(() => DoWorkflowKickUser(workflowKickUser), true);
        }

        /// <summary>
        /// The milestone event is raised even when the workflow is not tracked, and it is raised
        /// directly rather than through _workflowUpdateQueuable.
        /// </summary>
        private void DoMilestoneUpdate(MilestoneUpdate milestoneUpdate)
        {
            var workflowDataContext = FindWorkflow(milestoneUpdate.InstanceId);
            if (null != workflowDataContext)
            {
                workflowDataContext.RefreshMilestone(milestoneUpdate.Milestone);
            }

            _onMilestoneUpdated.RaiseEvent(this, new MilestoneUpdateArgument(milestoneUpdate));
        }

        /// <summary>
        /// A create event follows only when AddUpdateWorkflowItem returned a context. It does not
        /// follow for a new spying-mode master or for a slave whose master is unknown.
        /// </summary>
        protected void DoWorkflowCreate(WorkflowCreate workflowCreate)
        {
            var workflowDataContext = AddUpdateWorkflowItem(workflowCreate.Item);
            RaiseNewWorkflowInCollection(workflowDataContext);
        }

        /// <summary>
        /// The count is read when the queued event runs, so it includes any later changes made
        /// before then.
        /// </summary>
        protected void RaiseNewWorkflowInCollection(IWorkflowDataContext workflowDataContext)
        {
            if (null != workflowDataContext)
                _workflowUpdateQueuable.Enqueue(() => _onWorkflowCreated.RaiseEvent(this, new WorkflowCreateEventArgs(workflowDataContext, GetWorkflowCount())));
        }

        /// <summary>
        /// This method invoke at UpdateWorkflow to manage an enforcement of deteting workflow on server kill
        /// </summary>
        /// <param name="masterInstanceId"></param>
        /// <param name="instanceId"></param>
        public void ForceWorkflowDeleteOnKill(Guid masterInstanceId, Guid instanceId)
        {
            // When both ids are empty there is nothing to remove and no event is raised. Otherwise
            // the delete event is raised even if the id was not tracked.
            if (Guid.Empty.Equals(instanceId) && Guid.Empty.Equals(masterInstanceId))
                return;

            //Delete master
            if (Guid.Empty.Equals(masterInstanceId))
                RemoveMasterWorkflow(instanceId);

            //Delete slave
            else
                RemoveSlaveWorkflow(masterInstanceId, instanceId);

            _workflowUpdateQueuable.Enqueue(() => _onWorkflowDeleted.RaiseEvent(this, new WorkflowDeleteEventArgs(GetWorkflowCount(), instanceId, WorkflowType.Unknown)));
        }

        /// <summary>
        /// Tag, owner/observer, key and flag updates share one pattern: refresh the context if it
        /// is found, then queue a refresh event, which RefreshWorkflow skips when the context is
        /// null.
        /// </summary>
        protected void DoWorkflowUpdateTag(WorkflowUpdateTags workflowUpdateTags)
        {
            var workflowDataContext = FindWorkflow(workflowUpdateTags.WorkflowInstanceId);
            workflowDataContext?.RefreshTags(workflowUpdateTags.Tags);
            RefreshWorkflow(workflowDataContext, WorkflowRefreshType.UpdateTag);
        }

        protected void DoWorkflowUpdateOwnerObservers(WorkflowOwnerObservers workflowOwnerObservers)
        {
            var workflowDataContext = FindWorkflow(workflowOwnerObservers.WorkflowInstanceId);
            workflowDataContext?.RefreshOwnerObservers(workflowOwnerObservers.Owner, workflowOwnerObservers.Observers);
            RefreshWorkflow(workflowDataContext, WorkflowRefreshType.UpdateOwnerObservers);
        }

        /// <summary>
        /// Acts only when the kicked user is the active user; it then returns to the patient file
        /// search.
        /// </summary>
        protected void DoWorkflowKickUser(WorkflowKickUser workflowKickUser)
        {
            if (null != _applicationContext.ActiveUser && _applicationContext.ActiveUser.UserUid == workflowKickUser.UserUniqueId)
                StartSearchPatientFile(false);
        }

        /// <summary>
        /// For a master deletion, the WorkflowEnd details are examined before the master is
        /// removed. A ConsultPatient end that matches the active workflow, or its master, runs the
        /// consultation end routine. A CreatePatient end owned by the active user (or last owned by
        /// them when it now has no owner) defers its end processing to the update queue. A slave
        /// deletion only removes the slave.
        /// </summary>
        protected void DoWorkflowDelete(WorkflowDelete workflowDelete)
        {
            if (Guid.Empty.Equals(workflowDelete.MasterWorkflowInstanceId))
            {
                //must be called before remove master workflow as active workflow is set to null and MasterInstanceId not set for removing slave
                // |--> to handle: consult patient, with drug prescribed, after end consult patient workflow by another user
                if (workflowDelete.WorkflowEnd != null)
                {
                    // The conditions test the active workflow's own id and its master's id, so
                    // ending either one triggers the consultation end routine.
                    var workflowEnd = workflowDelete.WorkflowEnd;
                    // consult patient with drug prescribed, after queued
                    if (_applicationContext != null && _applicationContext.ActiveWorkflow != null && _applicationContext.ActiveWorkflow.MasterIdentifier != null && workflowEnd.Type == WorkflowType.ConsultPatient &&
                        (workflowEnd.WorkflowInstanceId == _applicationContext.ActiveWorkflow.InstanceId ||
                         workflowEnd.WorkflowInstanceId == _applicationContext.ActiveWorkflow.MasterIdentifier.MasterInstanceId))
                        ProcessConsultationPatientWorkflowEnd();
                    // rollback to search window by active user
                    else if (_applicationContext.ActiveUser != null &&
                                (workflowDelete.WorkflowEnd.OwnerUniqueId == _applicationContext.ActiveUser.UserUid ||
                                (workflowDelete.WorkflowEnd.OwnerUniqueId == Guid.Empty && workflowDelete.WorkflowEnd.LastOwnerUniqueId == _applicationContext.ActiveUser.UserUid))
                            )
                    {
                        // if we ended a create patient workflow and we are awaiting for ending, process consult patient
                        if (workflowDelete.WorkflowEnd.Type == WorkflowType.CreatePatient)
                        {
                            // Only proceeds when the create-patient workflow is still tracked.
                            // Removal and ProcessCreatePatientWorkflowEnd then run as a later item
                            // on _workflowUpdateQueue instead of inline.
                            WorkflowList.TryGetValue(workflowDelete.WorkflowInstanceId, out var createPatientWorkflow);
                            if (createPatientWorkflow != null)
                                _workflowUpdateQueue.Enqueue(() =>
                                {
                                    //use event to serialize processus to avoid asynch after process consult patient workflow end (sometimes main window processed before search window)
                                    RemoveMasterWorkflow(workflowDelete.WorkflowEnd.WorkflowInstanceId);
                                    ProcessCreatePatientWorkflowEnd(workflowDelete.WorkflowEnd);
                                }, true);
                        }
                    }
                }

                // Runs for every master deletion, whichever branch was taken above.
                RemoveMasterWorkflow(workflowDelete.WorkflowInstanceId);
            }
            else
                RemoveSlaveWorkflow(workflowDelete.MasterWorkflowInstanceId, workflowDelete.WorkflowInstanceId);

            // The event carries the type from WorkflowEnd when it is present and Unknown
            // otherwise.
            _workflowUpdateQueuable.Enqueue(() => _onWorkflowDeleted.RaiseEvent(this, new WorkflowDeleteEventArgs(GetWorkflowCount(), workflowDelete.WorkflowInstanceId, workflowDelete.WorkflowEnd == null ? WorkflowType.Unknown : workflowDelete.WorkflowEnd.Type)));
        }

        protected void DoWorkflowUpdateKey(WorkflowKey workflowKey)
        {
            var workflowDataContext = FindWorkflow(workflowKey.WorkflowInstanceId);
            workflowDataContext?.RefreshKey(workflowKey.Key, workflowKey.AdditionnalKeys);
            RefreshWorkflow(workflowDataContext, WorkflowRefreshType.UpdateKey);
        }

        protected void DoWorkflowUpdateFlag(WorkflowUpdateFlag workflowUpdateFlag)
        {
            var workflowDataContext = FindWorkflow(workflowUpdateFlag.WorkflowInstanceId);
            workflowDataContext?.RefreshFlag(workflowUpdateFlag.Flag);
            RefreshWorkflow(workflowDataContext, WorkflowRefreshType.UpdateFlag);
        }

        /// <summary>
        /// Only a NotFound fault is reported onto contexts. A failure on a slave is moved to its
        /// master, the master records it, and each slave of that master then gets its own copy and
        /// its own refresh event. For any other failure nothing is recorded, but a refresh event is
        /// still queued for the context that was found.
        /// </summary>
        protected void DoWorkflowFailure(WorkflowFailure workflowFailure)
        {
            var workflowDataContext = FindWorkflow(workflowFailure.WorkflowInstanceId);
            if (null != workflowDataContext)
            {
                // to refresh mode which transform into warning
                if (workflowFailure.FailureNotification is FaultExceptionNotificationDataContract exceptionFailureNotificationDataContract &&
                    null != exceptionFailureNotificationDataContract.Error && exceptionFailureNotificationDataContract.Error.Type == eErrorCodes.NotFound)
                {
                    // master1slave0 doesn't report failure to master
                    if (!IsMasterWorkflow(workflowDataContext))
                        workflowDataContext = FindWorkflow(workflowDataContext.MasterUniqueId); // force to set into master item
                    workflowDataContext.ReportFailure(workflowFailure.FailureNotification);

                    // set master failure to slave
                    if (IsMasterWorkflow(workflowDataContext))
                    {
                        var slaveWorkflows = RetrieveAllSlaveWorkflows(workflowDataContext.InstanceId).ToList();
                        if (slaveWorkflows.Any())
                            slaveWorkflows.ForEach(slave =>
                            {
                                // Each slave receives a separate Clone() result rather than the
                                // shared notification instance.
                                slave.ReportFailure(workflowFailure.FailureNotification.Clone() as WorkflowNotification);
                                RefreshWorkflow(slave, WorkflowRefreshType.ReportFailure);
                            });
                    }
                }
            }

            // After a redirect this targets the master, not the slave named in the notification.
            RefreshWorkflow(workflowDataContext, WorkflowRefreshType.ReportFailure);
        }

        /// <summary>
        /// State changes raise the dedicated state event instead of the general refresh event.
        /// </summary>
        protected void DoWorkflowUpdateState(WorkflowUpdateState workflowUpdateState)
        {
            var workflowDataContext = FindWorkflow(workflowUpdateState.WorkflowInstanceId);
            workflowDataContext?.RefreshState(workflowUpdateState.WorkflowState);
            RefreshWorkflowState(workflowDataContext, WorkflowRefreshType.UpdateState);
        }

        /// <summary>
        /// The three Refresh* helpers differ only in the event they raise; each one ignores a null
        /// context.
        /// </summary>
        private void RefreshWorkflow(IWorkflowDataContext workflowDataContext, WorkflowRefreshType workflowRefreshType)
        {
            if (null != workflowDataContext)
                _workflowUpdateQueuable.Enqueue(() => _onWorkflowRefresh.RaiseEvent(this, new WorkflowRefreshEventArgs(workflowDataContext, workflowRefreshType)));
        }

        private void RefreshWorkflowNotifications(IWorkflowDataContext workflowDataContext, WorkflowRefreshType workflowRefreshType)
        {
            if (null != workflowDataContext)
                _workflowUpdateQueuable.Enqueue(() => _onWorkflowRefreshNotifications.RaiseEvent(this, new WorkflowRefreshEventArgs(workflowDataContext, workflowRefreshType)));
        }

        private void RefreshWorkflowState(IWorkflowDataContext workflowDataContext, WorkflowRefreshType workflowRefreshType)
        {
            if (null != workflowDataContext)
                _workflowUpdateQueuable.Enqueue(() => _onWorkflowRefreshState.RaiseEvent(this, new WorkflowRefreshEventArgs(workflowDataContext, workflowRefreshType)));
        }

        /// <summary>
        /// Handles a master-ended signal from a sender. Removal and the follow-up run as one item
        /// on _workflowUpdateQueue, so they stay ordered with the other server notifications.
        /// </summary>
        protected void OnMasterWorkflowEnded(object sender, WorkflowEnd workflowEnd)
        {
            _workflowUpdateQueue.Enqueue(() =>
            {
                RemoveMasterWorkflow(workflowEnd.WorkflowInstanceId);
                // if we are in the error process for this workflow, refresh the current workflow context
                ManageMasterWorkflowEnded(workflowEnd);
            }, true);
        }

        /// <summary>
        /// Does nothing unless the ended workflow is the current master. Otherwise it runs the end
        /// routine for that workflow type. A type not listed in the switch leaves postRedirect
        /// false.
        /// </summary>
        protected void ManageMasterWorkflowEnded(WorkflowEnd workflowEnd)
        {
            var processingEnd = null != CurrentMasterWorkflowDataContext && CurrentMasterWorkflowDataContext.InstanceId.Equals(workflowEnd.WorkflowInstanceId);
            if (processingEnd == false)
                return;

            var postRedirect = false;
            switch (workflowEnd.Type)
            {
                case WorkflowType.UserPreference:
                    postRedirect = ProcessUserPreferenceWorkflowEnd(workflowEnd);
                    break;
                case WorkflowType.UserConnect:
                    postRedirect = ProcessUserConnectWorkflowEnd(workflowEnd);
                    break;
                case WorkflowType.ConsultPatient:
                    postRedirect = ProcessConsultationPatientWorkflowEnd();
                    break;
                case WorkflowType.ConsultPatientGroup:
                    postRedirect = ProcessConsultationPatientGroupWorkflowEnd();
                    break;
                case WorkflowType.CreatePatient:
                    postRedirect = ProcessCreatePatientWorkflowEnd(workflowEnd);
                    break;
                case WorkflowType.ManageBalanceOwing:
                    postRedirect = ProcessManageBalanceOwingWorkflowEnd();
                    break;
                case WorkflowType.ManageDashboardTile:
                    postRedirect = ProcessManageDashboardTileWorkflowEnd();
                    break;
                case WorkflowType.SendToDispenser:
                    postRedirect = ProcessSendToDispenserWorkflowEnd();
                    break;
                case WorkflowType.PrintingWithoutConsultation:
                    postRedirect = ProcessPrintingWithoutConsultationWorkflowEnd();
                    break;
            }
            // When no routine reported a redirect, the active context is set again from the
            // current master, with events enabled.
            if (postRedirect == false)
                SetActiveWorkflowContext(new ActiveWorkflowParameters(CurrentMasterWorkflowDataContext), true, null);
        }
    }
}
