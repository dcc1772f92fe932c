/*
 * Fetches workflow notifications from the server in sequence-numbered pages and routes each one to
 * the workflow data context it belongs to. It also handles slave workflow creation and end events,
 * and exposes the proxy and service accessors for this partial controller.
 * ManageNotificationRetrieval runs on NotificationUpdateQueuable under _notificationLock. It keeps
 * a per-master NotificationLastStatus in WorkflowsLastNotificationSequenceId, waits out retry
 * delays, then sends a GetNotifications command. Results go through WorkflowAddNotifications onto
 * _workflowUpdateQueue, where DoWorkflowAddNotifications attaches them to contexts and refreshes
 * them. When the last page was full, it starts another retrieval.
 */
using Infrastructure.Common;
using Infrastructure.Common.Event;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Group;
using Infrastructure.Workflow.Client.Interface.Patient;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Interface.Printing;
using Unity;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using Timer = System.Timers.Timer;
using DataContract = Pharmacy.DataContract;

namespace Pharmacy.Presentation.Workflow
{
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowSlaveEventProvider, IWorkflowClientController, IWorkflowProxyBase, IWorkflowDataContextProvider, IPresentationService
    {
        /// <summary>
        /// Requests the notifications after the last sequence id seen for the announced master
        /// workflow. Passing a context first clears that master's non-fault notifications and
        /// resets its sequence tracking, so the next fetch starts over. The work runs
        /// asynchronously on NotificationUpdateQueuable, and the method returns before any request
        /// is sent.
        /// </summary>
        protected void ManageNotificationRetrieval(WorkflowNotificationAvailable workflowNotificationAvailable, IMasterWorkflowDataContext context = null)
        {
            // Without an explicit context, an announcement for a master that is not the current
            // one is dropped. A reload through the context parameter goes ahead even for a
            // non-current master.
            if (CurrentMasterWorkflowDataContext == null || CurrentMasterWorkflowDataContext.InstanceId != workflowNotificationAvailable.MasterWorkflowInstanceId)
            {
                if (context == null)
                {
                    return;
                }
            }

            // The lock serializes all queued retrievals, so two of them never read or update the
            // same NotificationLastStatus at the same time.
            NotificationUpdateQueuable.Enqueue(() =>
            {
                lock (_notificationLock)
                {
                    NotificationLastStatus notificationLastStatus;
                    int count = 0;
                    // This is the minimum gap required between the last server call for this
                    // master and a new request.
                    TimeSpan timeCheck = TimeSpan.FromMilliseconds(Properties.Settings.Default.CommunicationDelayMilliseconds);
                    bool waitingForOtherMaster = false;

                    // Clearing the context and its slaves drops every notification except fault
                    // notifications. The refetch below can then repopulate them without
                    // duplicates.
                    if (context != null)
                    {
                        if (context.Notifications != null)
                        {
                            context.RemoveAllNotifications(n => !(n is DataContract.Workflow.FaultExceptionNotificationDataContract));
                        }

                        MasterWorkflow masterWorkflow;

                        if (WorkflowList.TryGetValue(context.InstanceId, out masterWorkflow))
                        {
                            foreach (IWorkflowDataContext slaveContext in masterWorkflow.Slave.Values)
                            {
                                if (slaveContext.Notifications != null)
                                {
                                    slaveContext.RemoveAllNotifications(n => !(n is DataContract.Workflow.FaultExceptionNotificationDataContract));
                                }
                            }
                        }

                        // A fresh NotificationLastStatus replaces the stored one for this
                        // instance, so the request built below starts from its LastSequenceId plus
                        // one.
                        NotificationLastStatus newStatus = new NotificationLastStatus();
                        WorkflowsLastNotificationSequenceId.AddOrUpdate(context.InstanceId, newStatus,
                                                                    (wfInstanceId, notifLstStatus) => newStatus);
                    }

                    while (true)
                    {
                        count++;

                        // The status is read again on every pass, so the loop sees the LastCall
                        // and LastSequenceId written by a send that finished while this thread
                        // slept.
                        WorkflowsLastNotificationSequenceId.TryGetValue(workflowNotificationAvailable.MasterWorkflowInstanceId, out notificationLastStatus);

                        // While another master is current, waitingForOtherMaster stays true for the
                        // first nine attempts. Those attempts wait 500 ms each and skip the exit
                        // checks. From the tenth attempt the flag is false, and the count > 3 rule
                        // then ends the loop.
                        if (CurrentMasterWorkflowDataContext != null && CurrentMasterWorkflowDataContext.InstanceId != workflowNotificationAvailable.MasterWorkflowInstanceId)
                        {
                            waitingForOtherMaster = count < 10;
                        }
                        else
                        {
                            // If the master becomes current again while waitingForOtherMaster is set,
                            // count restarts at 1. The normal retry budget then applies from the
                            // beginning.
                            if (waitingForOtherMaster)
                            {
                                count = 1;
                            }

                            waitingForOtherMaster = false;
                        }

                        if (!waitingForOtherMaster)
                        {
                            // A missing status, an already-seen sequence id or a fourth attempt
                            // ends the work without a request. An announcement with
                            // NotificationSequenceId long.MaxValue is never below a real
                            // LastSequenceId, so it passes the sequence check.
                            if (notificationLastStatus == null
                                || workflowNotificationAvailable.NotificationSequenceId <=
                                notificationLastStatus.LastSequenceId || count > 3)
                            {
                                return;
                            }
                        }

                        // The first attempt never sleeps. Later normal attempts back off linearly:
                        // with NotificationDelayMilliseconds at 200, attempt 2 sleeps 200 ms and
                        // attempt 3 sleeps 400 ms.
                        if (count > 1)
                        {
                            if (waitingForOtherMaster)
                            {
                                Thread.Sleep(500);
                            }
                            else
                            {
                                Thread.Sleep(Properties.Settings.Default.NotificationDelayMilliseconds * (count - 1));
                            }
                        }

                        if (!waitingForOtherMaster)
                        {
                            // The loop proceeds to send only once at least
                            // CommunicationDelayMilliseconds have passed since the last call.
                            // Otherwise it loops and backs off again.
                            if (!((DateTime.UtcNow - notificationLastStatus.LastCall) < timeCheck))
                            {
                                break;
                            }
                        }
                    }

                    // The current master may have changed during the sleeps. In that case the
                    // request is not sent.
                    if (CurrentMasterWorkflowDataContext != null && CurrentMasterWorkflowDataContext.InstanceId != workflowNotificationAvailable.MasterWorkflowInstanceId)
                    {
                        return;
                    }

                    // The page starts right after the last sequence id seen. A long.MaxValue
                    // announcement, used as a full-load signal, asks for LoadNotificationMaxCount
                    // items; any other asks for NotificationMaxCount.
                    WorkflowInstanceDataContract<WorkflowGetNotifications> workflowNotificationInstance =
                            new WorkflowInstanceDataContract<WorkflowGetNotifications>
                            {
                                MasterInstanceId = workflowNotificationAvailable.MasterWorkflowInstanceId,
                                Data = new WorkflowGetNotifications
                                {
                                    MasterWorkflowInstanceId = workflowNotificationAvailable.MasterWorkflowInstanceId,
                                    FirstNotificationSequenceId = notificationLastStatus.LastSequenceId + 1,
                                    MaxCount = workflowNotificationAvailable.NotificationSequenceId == long.MaxValue ? Properties.Settings.Default.LoadNotificationMaxCount : Properties.Settings.Default.NotificationMaxCount
                                }
                            };

                    if (CurrentMasterWorkflowDataContext != null)
                    {
                        // The request is stamped through the current master context when one
                        // exists.
                        CurrentMasterWorkflowDataContext.AssignInstanceIdentifier(workflowNotificationInstance);
                    }

                    // The first callback records the time of the communication. The second
                    // receives the notification list.
                    WorkflowSendClientProxy.Send(new SendWorkflowCommand(SendWorkflowCommandType.GetNotifications), null, workflowNotificationInstance,
                            communicationStatus =>
                            {
                                // This writes LastCall on the same status object the retry loop
                                // read. Later retrievals for this master then measure their delay
                                // from this call.
                                notificationLastStatus.LastCall = DateTime.UtcNow;

                            },
                            (List<WorkflowNotification> notifications) =>
                            {
                                // A response for a master that is no longer current is discarded,
                                // and the sequence tracking is left unchanged.
                                if (CurrentMasterWorkflowDataContext != null && CurrentMasterWorkflowDataContext.InstanceId != workflowNotificationAvailable.MasterWorkflowInstanceId)
                                {
                                    return;
                                }

                                // The new LastSequenceId is the highest id received, or the
                                // previous one when the page is empty. The next page then begins
                                // right after it: ids 51–100 received give a next start of 101.
                                NotificationLastStatus newNotificationLastStatus =
                                new NotificationLastStatus(notifications.Any() ? notifications.Max(n => n.NotificationSequenceId) : notificationLastStatus.LastSequenceId,
                                        DateTime.UtcNow);
                                WorkflowsLastNotificationSequenceId.AddOrUpdate(workflowNotificationAvailable.MasterWorkflowInstanceId, newNotificationLastStatus,
                                                                                (wfInstanceId, notificationSequenceId) => newNotificationLastStatus);

                                // The sequence tracking above is updated even when the page is
                                // empty, so LastCall still advances.
                                if (!notifications.Any())
                                {
                                    return;
                                }

                                WorkflowAddNotifications(notifications, workflowNotificationAvailable);
                            });

                }
            }, false);
        }

        /// <summary>
        /// Defers attaching notifications to _workflowUpdateQueue, so they are applied in order
        /// with other workflow updates instead of on the retrieval thread.
        /// </summary>
        protected virtual void WorkflowAddNotifications(List<WorkflowNotification> notifications, WorkflowNotificationAvailable workflowNotificationAvailable)
        {
            _workflowUpdateQueue.Enqueue(() =>
                                        {
                                            DoWorkflowAddNotifications(notifications, workflowNotificationAvailable);
                                        }, true);
        }

        /// <summary>
        /// Injects one notification produced on the client, without a server fetch. It is dropped
        /// when neither its own workflow nor its master is known here.
        /// </summary>
        public void DoWorkflowAddClientNotification(WorkflowNotification notification)
        {
            if (FindWorkflow(notification.WorkflowInstanceId) == null && FindWorkflow(notification.MasterWorkflowInstanceId) == null)
            {
                return;
            }

            // This runs directly on the caller's thread, not through _workflowUpdateQueue. The
            // long.MaxValue sequence id marks it as not coming from a numbered server page.
            DoWorkflowAddNotifications(
                                        new List<WorkflowNotification>
                                        {
                                            notification
                                        },
                                        new WorkflowNotificationAvailable
                                        {
                                            NotificationSequenceId = long.MaxValue
                                        });
        }

        /// <summary>
        /// Resolves each notification to a data context, adds it there, and groups the
        /// notifications by context. It then hands the active workflow's share to its proxy,
        /// refreshes each touched context, and may fetch the next page. Notifications with no
        /// matching context are logged and skipped.
        /// </summary>
        protected void DoWorkflowAddNotifications(List<WorkflowNotification> notifications, WorkflowNotificationAvailable workflowNotificationAvailable)
        {
            if (notifications.Count <= 0)
            {
                return;
            }

            Dictionary<IWorkflowDataContext, List<WorkflowNotification>> workflowDataContexts = new Dictionary<IWorkflowDataContext, List<WorkflowNotification>>();

            foreach (WorkflowNotification notification in notifications)
            {
                // An exact match on the notification's own workflow wins. The master context is
                // used only as a fallback.
                IWorkflowDataContext workflowDataContext = FindWorkflow(notification.WorkflowInstanceId) ??
                                                            FindWorkflow(notification.MasterWorkflowInstanceId);

                if (workflowDataContext != null)
                {
                    // Notifications for a group batch refill are redirected to that batch's
                    // context. They are also redirected when the active GroupBatchRefill shares
                    // the notification's master and the resolved context is that
                    // RefillPrescription master itself. The WorkflowType is retagged to match.
                    IWorkflowDataContext groupbatchRefillWf = GetGroupBatchRefillWorkflowDataContext(workflowDataContext, notification.WorkflowInstanceId);
                    if (groupbatchRefillWf != null)
                    {
                        workflowDataContext = groupbatchRefillWf;
                        notification.WorkflowType = WorkflowType.GroupBatchRefill;
                    }
                    else if (ActiveWorkflow != null && ActiveWorkflow.WorkflowType == WorkflowType.GroupBatchRefill && ActiveWorkflow.MasterUniqueId == notification.MasterWorkflowInstanceId && workflowDataContext.WorkflowType == WorkflowType.RefillPrescription && workflowDataContext.InstanceId == notification.MasterWorkflowInstanceId)
                    {
                        workflowDataContext = ActiveWorkflow;
                        notification.WorkflowType = WorkflowType.GroupBatchRefill;
                    }

                    // The same redirection applies for group batch transactions, and it runs on
                    // the context chosen by the refill step.
                    IWorkflowDataContext groupbatchTransaction = GetGroupBatchTransactionWorkflowDataContext(workflowDataContext, notification.WorkflowInstanceId);
                    if (groupbatchTransaction != null)
                    {
                        workflowDataContext = groupbatchTransaction;
                        notification.WorkflowType = WorkflowType.GroupBatchTransaction;
                    }
                    else if (ActiveWorkflow != null && ActiveWorkflow.WorkflowType == WorkflowType.GroupBatchTransaction && ActiveWorkflow.MasterUniqueId == notification.MasterWorkflowInstanceId && workflowDataContext.WorkflowType == WorkflowType.ConsultTransactionGroup && workflowDataContext.InstanceId == notification.MasterWorkflowInstanceId)
                    {
                        workflowDataContext = ActiveWorkflow;
                        notification.WorkflowType = WorkflowType.GroupBatchTransaction;
                    }

                    bool isWorkflowFound = true;

                    // With the Quebec DIS province active, a notification that only matched
                    // through its master is rejected in two cases. The first is a
                    // PrintingWithoutConsultation notification. The second is a warning
                    // WorkflowMessage not flagged MustManageNotification.
                    if (_applicationContext.IsDisProvinceActivated(EnumCanadaProvince.Quebec))
                    {
                        WorkflowMessage workflowMessage = notification.NotificationObject as WorkflowMessage;
                        bool isWorkflowMessageWarning = false;
                        if (workflowMessage != null)
                        {
                            isWorkflowMessageWarning = workflowMessage.MessageType == WorkflowMessageType.Warning;
                        }
                        // This is true only when the master fallback was used and the resolved
                        // context is the master itself, not a redirected group batch context.
                        if (workflowDataContext.InstanceId != notification.WorkflowInstanceId &&
                            workflowDataContext.InstanceId == notification.MasterWorkflowInstanceId)
                        {
                            if (notification.WorkflowType == WorkflowType.PrintingWithoutConsultation)
                                isWorkflowFound = false;
                            else if (isWorkflowMessageWarning && !notification.MustManageNotification)
                                isWorkflowFound = false;
                        }
                    }

                    if (!isWorkflowFound)
                    {
                        // A rejected notification is logged with the context it resolved to, so
                        // the mismatch with its own instance id can be traced.
                        string debugMessage = $"Could not find the correct workflow for the notification. The notification will be skipped ({workflowDataContext.WorkflowType}: {workflowDataContext.InstanceId}, but notification workflow instanceId was {notification.WorkflowInstanceId}).";
                        LogWorkflowNotificationException(debugMessage, notifications, notification, Environment.StackTrace);
                    }

                    if (isWorkflowFound)
                    {
                        // The grouping dictionary is keyed by context reference. Each context gets
                        // one refresh below, however many notifications it received.
                        workflowDataContext.AddNotification(notification);

                        if (!workflowDataContexts.ContainsKey(workflowDataContext))
                        {
                            workflowDataContexts.Add(workflowDataContext, new List<WorkflowNotification>());
                        }

                        workflowDataContexts[workflowDataContext].Add(notification);
                    }
                }
                else
                {
                    // Neither the notification's workflow nor its master is known to the
                    // controller. The notification is lost after logging.
                    LogWorkflowNotificationException("Could not find the correct workflow for the notification", notifications, notification, Environment.StackTrace);
                }
            }

            if (ActiveWorkflow != null)
            {
                // Only a proxy that is a WorkflowEntityProxyBase can process notifications. Other
                // proxy types leave the active workflow's notifications only on its context.
                WorkflowEntityProxyBase proxy = _workflowClientManager.GetAssociatedProxy(ActiveWorkflow.WorkflowType, ActiveWorkflow) as WorkflowEntityProxyBase;

                if (proxy != null)
                {
                    if (workflowDataContexts.ContainsKey(ActiveWorkflow))
                    {
                        List<WorkflowNotification> activeWorkflowNotifications = workflowDataContexts[ActiveWorkflow];

                        // Processing of the active workflow's notifications is queued on
                        // _workflowUpdateQueuable, not run inline. It runs after this batch has
                        // been added to every context.
                        _workflowUpdateQueuable.Enqueue(() => proxy.ProcessNotifications(ActiveWorkflow, activeWorkflowNotifications, null), false);
                    }
                }
            }

            // Every context that received at least one notification is refreshed with the
            // AddNotification refresh type.
            foreach (IWorkflowDataContext workflowDataContext in workflowDataContexts.Keys)
            {
                RefreshWorkflowNotifications(workflowDataContext, WorkflowRefreshType.AddNotification);
            }

            // A full page whose highest id is still below the announced id means more
            // notifications wait on the server. For example, with a page size of 50, an
            // announcement of 120 and ids up to 70 received, another retrieval is started from 71.
            if (notifications.Count >= Properties.Settings.Default.NotificationMaxCount)
            {
                if (workflowNotificationAvailable.NotificationSequenceId > notifications.Max(n => n.NotificationSequenceId))
                {
                    ManageNotificationRetrieval(workflowNotificationAvailable);
                }
            }
        }

        /// <summary>
        /// Builds a diagnostic message listing the batch size and, when the master is known, every
        /// slave workflow's type and instance id. It logs the message under
        /// ErrorCode.WorkflowNotification.
        /// </summary>
        private void LogWorkflowNotificationException(string message, List<WorkflowNotification> notifications, WorkflowNotification notification, string stackTrace = null)
        {
            System.Text.StringBuilder bld = new System.Text.StringBuilder();
            bld.Append(message);
            bld.AppendLine();
            bld.AppendFormat("Notifications Count: {0}", notifications.Count);

            MasterWorkflow masterWorkflow;

            // When the master is not in WorkflowList, the message carries only the text and the
            // notification count.
            if (WorkflowList.TryGetValue(notification.MasterWorkflowInstanceId, out masterWorkflow))
            {
                bld.AppendLine();
                bld.AppendFormat("Slave Workflows Count: {0}", masterWorkflow.Slave.Values.Count);

                foreach (IWorkflowDataContext slaveContext in masterWorkflow.Slave.Values)
                {
                    bld.AppendLine();
                    bld.AppendFormat("{0}: {1}", slaveContext.WorkflowType, slaveContext.InstanceId);
                }
            }

            ApplicationLogger.LogError(new WorkflowNotificationException(notification, bld.ToString()), ErrorCode.WorkflowNotification, UserContextManager.Current);
        }

        /// <summary>
        /// Applies a slave workflow's end to its client context and schedules
        /// ManageSlaveWorkflowEnded. It then raises the slave-cancelled event for Cancelled or
        /// Error, or the slave-completed event for Completed. A context already in PendingRemoval
        /// is ignored, so a repeated end event for the same slave does nothing.
        /// </summary>
        protected void OnSlaveWorkflowEnded(object sender, WorkflowEnd workflowEnd)
        {
            MultiThreadEvent<WorkflowSlaveArgument> targetWorkflowEvent = null;
            IWorkflowDataContext slaveWorkflowDataContext = null;
            WorkflowState targetWorkflowState = workflowEnd.State;

            try
            {
                // Metrics for these two workflow types are completed before any lookup. A failure
                // in the lookup later does not prevent this.
                if (workflowEnd.Type == WorkflowType.BatchPreAuthorizedRefills || workflowEnd.Type == WorkflowType.UpdatePrescriptionService)
                {
                    MetricsLogger.CompleteMetricsLog((workflowEnd.Type == WorkflowType.BatchPreAuthorizedRefills) ? MetricsType.RefillPrescriptions : MetricsType.DeletePrescriptionService, true);
                }

                if (WorkflowList.Count == 0)
                {
                    return;
                }

                // The indexer throws KeyNotFoundException for an unknown master. The dedicated
                // catch logs it with the master id, type and list count.
                WorkflowList[workflowEnd.MasterWorkflowInstanceId].Slave.TryGetValue(workflowEnd.WorkflowInstanceId, out slaveWorkflowDataContext);
                var lastWorkflow = _lastSlaveWorkflowRemoved;

                // A slave already taken out of its master can still be matched through
                // _lastSlaveWorkflowRemoved when the instance ids agree.
                if (slaveWorkflowDataContext == null && lastWorkflow != null && lastWorkflow.InstanceId == workflowEnd.WorkflowInstanceId)
                {
                    slaveWorkflowDataContext = lastWorkflow;
                }

                if (slaveWorkflowDataContext == null || slaveWorkflowDataContext.ClientState == WorkflowClientState.PendingRemoval)
                {
                    return;
                }

                // Outputs and state are applied right away, before the queued handling runs, so
                // event handlers see the final values.
                slaveWorkflowDataContext.RefreshOutputs(workflowEnd.Outputs);
                slaveWorkflowDataContext.RefreshState(workflowEnd.State);

                // The finally ensures the context reaches Removed even if ManageSlaveWorkflowEnded
                // throws.
                _workflowUpdateQueue.Enqueue(() =>
                {
                    try
                    {
                        ManageSlaveWorkflowEnded(workflowEnd);
                    }
                    finally
                    {
                        if (slaveWorkflowDataContext != null)
                        {
                            slaveWorkflowDataContext.ClientState = WorkflowClientState.Removed;
                        }
                    }
                }, true);

                // PendingRemoval marks the end as handled, which makes the check above reject
                // later duplicates.
                slaveWorkflowDataContext.ClientState = WorkflowClientState.PendingRemoval;

            }
            catch (KeyNotFoundException ex)
            {
                // Early returns inside the try exit the whole method. Only a run that completes
                // the try, or fails after the slave was resolved, reaches the event step.
                ApplicationLogger.LogError(new Exception(string.Format("MasterWfGuid: {0}, WfType: {1}, WFCount: {2}", workflowEnd.MasterWorkflowInstanceId, workflowEnd.Type, WorkflowList.Count), ex), ErrorCode.WorkflowException, UserContextManager.Current);
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError(ex, ErrorCode.WorkflowException, UserContextManager.Current);
            }

            // When a lookup fails before the slave is found, the method stops here and no event is
            // raised.
            if (slaveWorkflowDataContext == null)
            {
                return;
            }

            // Any state other than Cancelled, Error or Completed leaves no event selected.
            switch (targetWorkflowState)
            {
                case WorkflowState.Cancelled:
                case WorkflowState.Error:
                    targetWorkflowEvent = _onWorkflowSlaveCancelled;
                    break;
                case WorkflowState.Completed:
                    targetWorkflowEvent = _onWorkflowSlaveCompleted;
                    break;
            }

            if (targetWorkflowEvent == null)
            {
                return;
            }

            try
            {
                // Subscriber exceptions are caught and logged, so they do not propagate to the
                // sender of the end notification.
                targetWorkflowEvent.RaiseEvent(this, new WorkflowSlaveArgument(slaveWorkflowDataContext));
            }
            catch (Exception ex)
            {
                ApplicationLogger.LogError(ex, ErrorCode.WorkflowException, UserContextManager.Current);
            }
        }

        /// <summary>
        /// Registers a newly created slave workflow under its master and raises the slave-created
        /// event. A creation for a master not held in WorkflowList is ignored.
        /// </summary>
        protected void OnSlaveWorkflowCreated(object sender, WorkflowCreate workflowCreate)
        {
            try
            {
                if (!WorkflowList.ContainsKey(workflowCreate.Item.MasterInstanceId))
                {
                    return;
                }

                // A null result from AddOrUpdateSlave means no context is available, and no event
                // is raised.
                IWorkflowDataContext context = WorkflowList[workflowCreate.Item.MasterInstanceId].AddOrUpdateSlave(workflowCreate.Item);

                if (context == null)
                {
                    return;
                }

                _onWorkflowSlaveCreated.RaiseEvent(this, new WorkflowSlaveArgument(context));
            }
            catch (Exception exception)
            {
                ApplicationLogger.LogError(exception, ErrorCode.WorkflowException, UserContextManager.Current);
            }
        }

        /// <summary>
        /// Forwards the persisted prescription service to subscribers of
        /// _onPrescriptionServicePersisted unchanged.
        /// </summary>
        protected void OnPrescriptionServicePersistedEvent(object sender, Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract prescriptionService)
        {
            _onPrescriptionServicePersisted.RaiseEvent(this, prescriptionService);
        }

        #region Factory

        /// <summary>
        /// This accessor and the ones after it return the Value of their backing field on each
        /// read; none of them keeps its own copy.
        /// </summary>
        private IViewportManager ViewportManager
        {
            get
            {
                return _viewportManagerFactory.Value;
            }
        }

        /// <summary>
        /// Public proxy accessors let callers start or drive each workflow type through this
        /// controller.
        /// </summary>
        public IConsultPatientWorkflowProxy ConsultPatientWorkflowProxy
        {
            get
            {
                return _consultPatientWorkflowFactory.Value;
            }
        }

        public ICreatePatientWorkflowProxy CreatePatientWorkflowProxy
        {
            get
            {
                return _createPatientWorkflowFactory.Value;
            }
        }

        public IUpdatePatientWorkflowProxy UpdatePatientWorkflowProxy
        {
            get
            {
                return _updatePatientWorkflowFactory.Value;
            }
        }

        public IUpdatePrescriptionServiceWorkflowProxy UpdatePrescriptionServiceWorkflowProxy
        {
            get
            {
                return _updatePrescriptionServiceWorkflowProxy.Value;
            }
        }

        public ICreatePrescriptionWorkflowProxy CreatePrescriptionWorkflowProxy
        {
            get
            {
                return _createPrescriptionWorkflowProxy.Value;
            }
        }

        public Infrastructure.Workflow.Client.Interface.DIS.IUserConnectWorkflowProxy UserConnectWorkflowProxy
        {
            get
            {
                return _userConnectWorkflowProxy.Value;
            }
        }

        public Infrastructure.Workflow.Client.Interface.DIS.IUserDisconnectWorkflowProxy UserDisconnectWorkflowProxy
        {
            get
            {
                return _userDisconnectWorkflowProxy.Value;
            }
        }

        public Infrastructure.Workflow.Client.Interface.DIS.IDisPatientSearchWorkflowProxy DisPatientSearchWorkflowProxy
        {
            get
            {
                return _disPatientSearchWorkflowProxy.Value;
            }
        }

        public Infrastructure.Workflow.Client.Interface.DIS.IChangeUserPasswordWorkflowProxy ChangeUserPasswordWorkflowProxy
        {
            get
            {
                return _changeUserPasswordWorkflowProxy.Value;
            }
        }

        public Infrastructure.Workflow.Client.Interface.DIS.IUserPreferenceWorkflowProxy UserPreferenceWorkflowProxy
        {
            get
            {
                return _userPreferenceWorkflowProxy.Value;
            }
        }
        public IPrescribeAcceptedERarPrescriptionWorkflowProxy PrescribeAcceptedERarPrescriptionWorkflowProxy
        {
            get
            {
                return _prescribeAcceptedERarPrescriptionWorkflowFactory.Value;
            }
        }

        public IConsultPatientGroupWorkflowProxy ConsultPatientGroupWorkflowProxy
        {
            get
            {
                return _consultPatientGroupWorkflowFactory.Value;
            }
        }

        public IConsultTransactionGroupWorkflowProxy ConsultTransactionGroupWorkflowProxy
        {
            get
            {
                return _consultTransactionGroupWorkflowFactory.Value;
            }
        }

        public IPrintingWorkflowProxy PrintWorkflowProxy
        {
            get
            {
                return _printWorkflowProxy.Value;
            }
        }

        public IPrintingWithoutConsultationWorkflowProxy PrintingWithoutConsultationWorkflowProxy
        {
            get
            {
                return _printingWithoutConsultationWorkflowProxy.Value;
            }
        }

        public IManageBalanceOwingWorkflowProxy ManageBalanceOwingWorkflowProxy
        {
            get
            {
                return _manageBalanceOwingWorkflowProxy.Value;
            }
        }

        public IBatchPreAuthorizedRefillsWorkflowProxy BatchPreAuthorizedRefillsWorkflowProxy
        {
            get
            {
                return _batchPreAuthorizedRefillsWorkflowProxyFactory.Value;
            }
        }

        public Infrastructure.Workflow.Client.Interface.Dispenser.ISendToDispenserWorkflowProxy SendToDispenserWorkflowProxy
        {
            get
            {
                return _sendToDispenserWorkflowProxy.Value;
            }
        }

        public IRefillPrescriptionWorkflowProxy RefillPrescriptionWorkflowProxy
        {
            get
            {
                return _refillPrescriptionWorkflowProxy.Value;
            }
        }

        public IShellPatientDetailViewModel ShellPatientDetailViewModel
        {
            get
            {
                return _shellPatientDetailViewModel.Value;
            }
        }

        public Infrastructure.Workflow.Client.Interface.Patient.IManageDashboardTileWorkflowProxy ManageDashboardTileWorkflowProxy
        {
            get
            {
                return _manageDashboardTileWorkflowProxy.Value;
            }
        }

        #endregion Factory

        /// <summary>
        /// The view factory, patient data handler and DIS data handler are exposed the same way,
        /// through the Value of their backing fields.
        /// </summary>
        public IViewFactory ViewFactory
        {
            get
            {
                return _viewFactoryFactory.Value;
            }
        }

        public IPatientDataHandler PatientDataHandler
        {
            get
            {
                return _patientDataHandlerFactory.Value;
            }
        }

        /// <summary>
        /// This accessor is protected, so only this class and derived classes reach the DIS data
        /// handler through it.
        /// </summary>
        protected DIS.IDisDataHandler DisDataHandler
        {
            get
            {
                return _disDataHandler.Value;
            }
        }
    }
}
