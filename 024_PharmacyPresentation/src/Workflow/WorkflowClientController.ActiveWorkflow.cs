/*
 * Handles session-level workflow actions and the switching of the active workflow context.
 * UserDisconnect starts the disconnect workflow and blocks on
 * _waitForUserDisconnectWorkflowToComplete, a flag that its event handlers clear.
 * SetActiveWorkflowContext asks _workflowClientManager to switch, and SetActiveWorkflowCallback
 * then commits the result under _selectedWorkflowLock and publishes the changing, changed and
 * finished events. The callback may chain further switches back into itself, for a finished
 * workflow or its master, and may start RefreshActiveWorkflow on a task that polls the server
 * until the active workflow ends. Other members open views, raise view-model change events and
 * collect workflows tied to given patients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using CommonServiceLocator;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow.Event;

namespace Pharmacy.Presentation.Workflow
{
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowSlaveEventProvider, IWorkflowClientController, IWorkflowProxyBase, IWorkflowDataContextProvider, IPresentationService
    {
        /// <summary>
        /// Disconnect the user workflow
        /// </summary>
        public void UserDisconnect(bool isOpen)
        {
            //Workflow Events           
            UserDisconnectWorkflowProxy.OnCreated.Event += OnMasterWorkflowCreated;
            UserDisconnectWorkflowProxy.OnComplete.Event += OnUserDisconnectWorkflowCompleted;
            UserDisconnectWorkflowProxy.OnEnded.Event += OnUserDisconnectWorkflowEnded;
            UserDisconnectWorkflowProxy.OnCancel.Event += OnUserDisconnectCancelled;

            // The four handlers are attached before the disconnect workflow starts, so a complete,
            // end or cancel signal can clear the wait flag; the same handlers are detached at the
            // end of the method.
            UserDisconnectWorkflowProxy.UserDisconnect(isOpen);
            // This blocks the calling thread, polling every 100 ms. The loop ends when a handler
            // clears the flag or when i reaches 51, which is after about 5.1 s of sleeping.
            int i = 0;
            _waitForUserDisconnectWorkflowToComplete = true;
            while(_waitForUserDisconnectWorkflowToComplete)
            {
                Thread.Sleep(100);
                i++;
                if (i > 50) //5秒钟超时
                {
                    _waitForUserDisconnectWorkflowToComplete = false;
                }
            }
            //DIS Events
            UnsubscribeDsq();
            // These unsubscriptions run only after the wait ends, whether the workflow signalled
            // or the loop timed out.
            UnSubscribeProviderStatusUpdates();
            UnSubscribeWorkflowServerStarted();

            //workflow local events
            UserDisconnectWorkflowProxy.OnCreated.Event -= OnMasterWorkflowCreated;
            // Removing exactly the handlers added above means a later UserDisconnect call does not
            // leave them attached twice.
            UserDisconnectWorkflowProxy.OnComplete.Event -= OnUserDisconnectWorkflowCompleted;
            UserDisconnectWorkflowProxy.OnEnded.Event -= OnUserDisconnectWorkflowEnded;
            UserDisconnectWorkflowProxy.OnCancel.Event -= OnUserDisconnectCancelled;
        }

        /// <summary>
        /// The cancel, complete and end handlers each do one thing: clear the wait flag that
        /// releases the polling loop in UserDisconnect.
        /// </summary>
        private void OnUserDisconnectCancelled(object sender, WorkflowDataContextEventArgs args)
        {
            _waitForUserDisconnectWorkflowToComplete = false;
        }


        /// <summary>
        /// Called when [user disconnect workflow completed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CompleteWorkflowEventArgs"/> instance containing the event data.</param>
        internal void OnUserDisconnectWorkflowCompleted(object sender, CompleteWorkflowEventArgs e)
        {

            _waitForUserDisconnectWorkflowToComplete = false;
        }

        /// <summary>
        /// Called when [user disconnect workflow ended].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="workflowEnd">The workflow end.</param>
        internal void OnUserDisconnectWorkflowEnded(object sender, WorkflowEnd workflowEnd)
        {
         
            _waitForUserDisconnectWorkflowToComplete = false;
        }

 


        #region Password
        /// <summary>
        /// The change user password
        /// </summary>
        public void ChangeUserPassword()
        {
            // This only starts the password workflow through its proxy; nothing here waits for or
            // reads its outcome.
            ChangeUserPasswordWorkflowProxy.ChangePassword();
        }
        #endregion

        #region User Preference

        /// <summary>
        /// Main User preference
        /// </summary>
        public void UserPreference()
        {
            // StartSearchPatientFile(false) runs to completion first, and then the preference
            // workflow is started.
            StartSearchPatientFile(false);
            UserPreferenceWorkflowProxy.UserPreference();
        }
        #endregion
        #region Current Controller
        /// <summary>
        /// Show password view
        /// </summary>
        /// <param name="credentialContext">The Dis credential context</param>
        /// <param name="callback">Callback</param>
        /// <param name="cancelCallback">Cancel Callback</param>
        /// <param name="async">Is Async</param>
        public void ShowAuthenticationView(DisCredentialContextParamDataContract credentialContext, Action callback, Action cancelCallback = null, bool async = false)
        {

            // The handler's callback receives the credentials, but the lambda discards them and
            // only invokes the caller's parameterless callback.
            _disDataHandler.Value.ShowAuthenticationView(credentialContext, (credentials) => callback(), cancelCallback, async);
        }

        /// <summary>
        /// The show user preferences
        /// </summary>
        public void ShowUserPreferences()
        {
            _disDataHandler.Value.ShowUserPreferences();
        }
        #endregion


        #region Helpers

        /// <summary>
        /// A null context maps to Guid.Empty, so SetActiveWorkflowContext can treat "no workflow"
        /// and "workflow with an empty id" alike by comparing ids.
        /// </summary>
        private static Guid GetInstanceId(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
                return Guid.Empty;
            return workflowDataContext.InstanceId;
        }

        #endregion

        /// <summary>
        /// Gets the selected workflow data context.
        /// </summary>
        /// <value>The selected workflow data context.</value>
        public IWorkflowDataContext ActiveWorkflow => _selectedWorkflowDataContext;

        /// <summary>
        /// The event manager is resolved from the service locator on every access rather than being
        /// cached in a field.
        /// </summary>
        protected static IEventManager EventManager => ServiceLocator.Current.GetInstance<IEventManager>() ;

        #region Workflow

        /// <summary>
        /// Sets the active workflow context.
        /// </summary>
        public void SetActiveWorkflowContext(ActiveWorkflowParameters activeWorkflowParameters, bool async = true, WorkflowDataContextFallbackParameter workflowDataContextFallbackParameter = null)
        {
            // The flag stays set until a path clears it: one of the early returns below, or
            // SetActiveWorkflowCallback once the switch settles.
            _settingActiveWorkflow = true;

            var selectedDataContextInstanceId  = GetInstanceId(_selectedWorkflowDataContext); 
            var paramWorkflowInstanceId = GetInstanceId(activeWorkflowParameters.Workflow);
            
            // When the target is a supported print workflow type that has a master, the current
            // context is kept in _lastWorkflowBeforePrint if it is that master or shares it. For
            // example, if the current InstanceId is M and the print workflow's MasterUniqueId is
            // M, the current context is kept.
            if (activeWorkflowParameters.Workflow != null && _printWorkflowTypeSupported.Contains(activeWorkflowParameters.Workflow.WorkflowType)
                && activeWorkflowParameters.Workflow.MasterUniqueId != Guid.Empty && _selectedWorkflowDataContext != null)
            {
                if (_selectedWorkflowDataContext.MasterUniqueId == activeWorkflowParameters.Workflow.MasterUniqueId ||
                    _selectedWorkflowDataContext.InstanceId == activeWorkflowParameters.Workflow.MasterUniqueId)
                {
                    _lastWorkflowBeforePrint = _selectedWorkflowDataContext;
                }
            }

            var param = new WorkflowClientManager.ActiveWorkflowParams(activeWorkflowParameters, null);

            // no change
            if (selectedDataContextInstanceId == Guid.Empty && paramWorkflowInstanceId == Guid.Empty)
            {
                // Both ids empty means moving from no workflow to no workflow. Only the finished
                // event is queued, and the client manager is never called.
                SendActiveWorkflowChangeEvent(param);
                _settingActiveWorkflow = false;
                return;
            }
            // A target that is already Completed, Cancel or Terminated is dropped without any
            // event, and the current selection stays as it is.
            if (activeWorkflowParameters.Workflow != null && 
                (activeWorkflowParameters.Workflow.State == WorkflowState.Completed || activeWorkflowParameters.Workflow.State == WorkflowState.Cancel || activeWorkflowParameters.Workflow.State == WorkflowState.Terminated))
            {
                _settingActiveWorkflow = false;
                return;
            }
            // if the new context is null, clear the patient header
            if (paramWorkflowInstanceId == Guid.Empty)
            {
                // Switching to no workflow clears the patient header before the manager is asked
                // to switch.
                ClearPatientHeader(activeWorkflowParameters.Workflow);
            }

            // On failure the method falls back in order. If ownership could not be stolen, it
            // activates the supplied master workflow, or else opens the consultation patient file.
            // Any other failure, or a missing fallback, re-enters this method asking for no active
            // workflow. The re-entrant calls are async and pass no fallback, so a second failure
            // goes to the last branch.
            Action<Exception> actionOnFailure = (exception) =>
            {
                if (workflowDataContextFallbackParameter != null && workflowDataContextFallbackParameter.MasterWorkflow != null && IsStealOwnerShipException(exception))
                {
                    // The view flags of the original request are copied so the fallback master
                    // switches views the same way.
                    SetActiveWorkflowContext(new ActiveWorkflowParameters(workflowDataContextFallbackParameter.MasterWorkflow)
                    {
                        IgnoreSwitchingView = activeWorkflowParameters.IgnoreSwitchingView,
                        Activate = activeWorkflowParameters.Activate,
                        Deactivate = activeWorkflowParameters.Deactivate,
                    }, true, null);
                }
                else if (workflowDataContextFallbackParameter != null && workflowDataContextFallbackParameter.ConsultationPatientFileParameter != null && IsStealOwnerShipException(exception))
                {
                    StartConsultationPatientFile(workflowDataContextFallbackParameter.ConsultationPatientFileParameter);
                }
                else
                {
                    SetActiveWorkflowContext(new ActiveWorkflowParameters(null),true,null);
                }
            };

            // Both paths report through SetActiveWorkflowCallback on success and through
            // actionOnFailure on error; async only chooses which manager method is used.
            if (async)
                _workflowClientManager.SetActiveWorkflowAsync(param, SetActiveWorkflowCallback, actionOnFailure);
            else
                _workflowClientManager.SetActiveWorkflow(param, SetActiveWorkflowCallback, actionOnFailure);
        }

        /// <summary>
        /// The null check runs before the exception is handed to WorkflowServerException.
        /// </summary>
        private bool IsStealOwnerShipException(Exception exception) => exception != null && WorkflowServerException.IsStealOwnerShipException(exception);

        /// <summary>
        /// This runs on a task started by SetActiveWorkflowCallback. There are up to 60 rounds
        /// while the active workflow exists and is below Ended. Each round sleeps 1 s, requests the
        /// workflow list, and waits up to 10 s for a reply, so the worst case is about 60 × 11 s,
        /// roughly 11 minutes.
        /// </summary>
        private void RefreshActiveWorkflow(TaskParameter param)
        {
            //when stealing ownership you are switching to new workflow. so old workflow would not show state completed. you have to refresh
            for (int i = 0; i < 60 && ActiveWorkflow != null && ActiveWorkflow.State < WorkflowState.Ended; i++)
            {
                Thread.Sleep(1000);
                // The check is repeated after the sleep because the active workflow may have been
                // replaced or ended in the meantime.
                if (ActiveWorkflow != null && ActiveWorkflow.State < WorkflowState.Ended)
                {
                    // The handle is reset before the request is sent, so a signal left over from
                    // an earlier round cannot release this wait early.
                    _refreshActiveWorkflowState.Reset();
                    // The list reply is delivered to RefreshActiveWorkflowState, which sets the
                    // handle this round waits on.
                    WorkflowSendClientProxy.Send<WorkflowInstanceDataContract<bool>, List<WorkflowItem>>(new SendWorkflowCommand(SendWorkflowCommandType.List),
                        null,
                       new WorkflowInstanceDataContract<bool> { Data = false }, 
                       RefreshActiveWorkflowState);

                    // If no reply arrives within 10 s the round simply continues; the result of
                    // WaitOne is ignored.
                    _refreshActiveWorkflowState.WaitOne(10000);
                }
            }
        }

        /// <summary>
        /// The active workflow is looked up in the server list by InstanceId. If the server reports
        /// Ended or later, that state is pushed through WorkflowUpdateState. The handle is set on
        /// every call, even for a null list or no match, so the waiting round is always released.
        /// </summary>
        private void RefreshActiveWorkflowState(List<WorkflowItem> workflowItems)
        {
            if (ActiveWorkflow != null && workflowItems != null)
            {
                var workflowItem = workflowItems.FirstOrDefault((wi) => wi.InstanceId == ActiveWorkflow.InstanceId);
                if (workflowItem != null && workflowItem.State >= WorkflowState.Ended)
                {
                    // when active workflow is complete old consult workflow must be reported
                    WorkflowUpdateState(new WorkflowUpdateState
                    {
                        WorkflowInstanceId = workflowItem.InstanceId,
                        WorkflowState = workflowItem.State,
                    });
                }
            }
            _refreshActiveWorkflowState.Set();
        }

        /// <summary>
        /// The client manager calls this when a switch completes, and the method re-enters itself
        /// through SetActiveWorkflowAsync for the chained switches below.
        /// </summary>
        private void SetActiveWorkflowCallback(IActiveWorkflowParams activeWorkflowParams)
        {
            bool printingWithAdHoocWorkflow = false;

            // A new workflow that finished before activation is not kept. The selection is
            // cleared, and an async switch back to the old workflow is requested with view
            // switching suppressed. For a non-master workflow, GetMasterWorkflowDataContext is
            // called first, and its result is not used here.
            if (activeWorkflowParams.NewWorkflow != null)
            {
                if (activeWorkflowParams.NewWorkflow.State == WorkflowState.Completed ||
                    activeWorkflowParams.NewWorkflow.State == WorkflowState.Cancel ||
                    activeWorkflowParams.NewWorkflow.State == WorkflowState.Terminated)
                {
                    if (!(activeWorkflowParams.NewWorkflow is IMasterWorkflowDataContext))
                        GetMasterWorkflowDataContext(activeWorkflowParams.NewWorkflow);
                    _selectedWorkflowDataContext = null;
                    var fallbackParam = new WorkflowClientManager.ActiveWorkflowParams(new ActiveWorkflowParameters(activeWorkflowParams.OldWorkflow), activeWorkflowParams.NewWorkflow);
                    fallbackParam.MustIgnoreSwitchingView = true;
                    _workflowClientManager.SetActiveWorkflowAsync(fallbackParam, SetActiveWorkflowCallback, null);
                    SendActiveWorkflowChangeEvent(activeWorkflowParams);
                    _settingActiveWorkflow = false;
                    return;
                }
            }

            // The selection change, the application-context update and the changing event run
            // under _selectedWorkflowLock, so two runs of this block cannot interleave.
            lock (_selectedWorkflowLock)
            {
                if (activeWorkflowParams.OldWorkflow != null && activeWorkflowParams.OldWorkflow.IsPrescriptionWorkflow())
                {
                    if (activeWorkflowParams.NewWorkflow != null)
                    {
                        // Leaving a prescription workflow for any new workflow other than
                        // ConsultPatient sets printingWithAdHoocWorkflow. That later forces the
                        // prescription selection event even when the new workflow is not a
                        // prescription one.
                        printingWithAdHoocWorkflow = activeWorkflowParams.NewWorkflow.WorkflowType != WorkflowType.ConsultPatient;
                    }
                }
                var eventMessage = new CurrentWorkflowChangingEvent
                {
                    NewWorkflow = activeWorkflowParams.NewWorkflow,
                    OldWorkflow = activeWorkflowParams.OldWorkflow,
                    IgnoreViewSwitching = activeWorkflowParams.MustIgnoreSwitchingView,
                };

                // The field is assigned before ReceiveCurrentWorkflow and the publish, so anything
                // reading ActiveWorkflow during them already sees the new context.
                _selectedWorkflowDataContext = activeWorkflowParams.NewWorkflow;

                ReceiveCurrentWorkflow(eventMessage);
                _applicationContext.SetNewWorkflowDataContext(activeWorkflowParams.NewWorkflow);

                EventManager.Publish(eventMessage);

                // Only a prescription workflow updates ActivePrescriptionServiceDataContract; for
                // any other workflow the previous value is left in place.
                if (_selectedWorkflowDataContext != null && _selectedWorkflowDataContext.IsPrescriptionWorkflow())
                {
                    _applicationContext.ActivePrescriptionServiceDataContract = _selectedWorkflowDataContext.GetPrescriptionDataContext();
                }
            }

            // The changed event is published outside the lock and always after the changing event.
            var changedEventMessage = new CurrentWorkflowChangedEvent
            {
                NewWorkflow = activeWorkflowParams.NewWorkflow,
                OldWorkflow = activeWorkflowParams.OldWorkflow,
                IgnoreViewSwitching = activeWorkflowParams.MustIgnoreSwitchingView,
            };

            EventManager.Publish(changedEventMessage);

            // The group screens read the group batch state from the active workflow, which changes
            // when a group workflow becomes or stops being the active one.
            if ((activeWorkflowParams.NewWorkflow != null && activeWorkflowParams.NewWorkflow.WorkflowType.IsGroupWorkflow())
                || (activeWorkflowParams.OldWorkflow != null && activeWorkflowParams.OldWorkflow.WorkflowType.IsGroupWorkflow()))
            {
                EventManager.Publish(new GroupBatchWorkflowStateChangedEvent());
            }

            // When MustActivateNew is set, the prescription selection event below is skipped even
            // for a prescription workflow.
            var mustActivateNew = activeWorkflowParams.MustActivateNew;

            if (_selectedWorkflowDataContext != null && _selectedWorkflowDataContext.InstanceId != Guid.Empty && !mustActivateNew)
            {
                if (printingWithAdHoocWorkflow || (_selectedWorkflowDataContext != null && _selectedWorkflowDataContext.IsPrescriptionWorkflow()))
                {
                    EventManager.Publish(new PrescriptionServiceSelectionEvent
                    {
                        ActivePatient = _applicationContext.ActivePatient,
                        ActivePrescriptionService = _applicationContext.ActivePrescriptionServiceDataContract,
                    });
                }
            }

            if (activeWorkflowParams.NewWorkflow != null)
            {
                // For a Started or Create workflow, RefreshActiveWorkflow runs on a separate task,
                // so this callback returns without waiting through its polling.
                if (activeWorkflowParams.NewWorkflow.State == WorkflowState.Started || activeWorkflowParams.NewWorkflow.State == WorkflowState.Create)
                {
                    // in this case workflow state does not get updated
                    TaskManager.StartNew<TaskParameter>(RefreshActiveWorkflow, new TaskParameter());
                }
            }

            // In the usual case the selection is empty or still running: the finished event is
            // queued and the flag cleared. Otherwise the selection is replaced by its master
            // context, or by null when it is itself a master, and another async switch is
            // requested whose callback completes the work.
            if (_selectedWorkflowDataContext == null || (_selectedWorkflowDataContext.State != WorkflowState.Completed &&  _selectedWorkflowDataContext.State != WorkflowState.Cancel &&  _selectedWorkflowDataContext.State != WorkflowState.Terminated) )
            {
                SendActiveWorkflowChangeEvent(activeWorkflowParams);
                _settingActiveWorkflow = false;
                return;
            }

            var masterWorkflowDataContext = _selectedWorkflowDataContext is IMasterWorkflowDataContext ? null : GetMasterWorkflowDataContext(_selectedWorkflowDataContext);
            _selectedWorkflowDataContext = masterWorkflowDataContext;
            var masterWorkflowParams = new WorkflowClientManager.ActiveWorkflowParams(activeWorkflowParams, masterWorkflowDataContext, true);
            _workflowClientManager.SetActiveWorkflowAsync(masterWorkflowParams, SetActiveWorkflowCallback, null);
        }

        private void ManageException(Exception ex)
        {
            // The exception is logged with the general error code and the current user context,
            // and it is not rethrown.
            ApplicationLogger.LogError(ex, ErrorCode.GeneralError, UserContextManager.Current);
        }
        private void SendActiveWorkflowChangeEvent(IActiveWorkflowParams activeWorkflowParams)
        {
            // Publishing is handed to _workflowQueueManager as a queued action rather than done
            // directly. The null-conditional allows null parameters and then sends a null
            // workflow.
            _workflowQueueManager.Enqueue(()=>
            {
                _eventManager.Publish(new ChangeWorkflowFinishedEvent { Workflow = activeWorkflowParams?.NewWorkflow });
            });
        }

        #endregion

        #region ViewHelper

        /// <summary>
        /// Gets or sets the active view model.
        /// </summary>
        /// <value>The active view model.</value>
        protected IViewModel ActiveViewModel
        {
            get { return _activeViewModel; }
            set
            {
                // Assigning the same instance does nothing, so neither event fires. Otherwise the
                // before event receives the incoming model while _activeViewModel still holds the
                // old one, and the after event fires once the field holds the new one.
                if (_activeViewModel == value)
                    return;
                OnBeforeActiveViewModelChanged(value);
                _activeViewModel = value;
                OnActiveActiveViewModelChanged(value);
            }
        }

        /// <summary>
        /// Occurs when [before active view model changed].
        /// </summary>
        public event EventHandler<IViewModel> BeforeActiveViewModelChanged;
        /// <summary>
        /// Occurs when [active active view model changed].
        /// </summary>
        public event EventHandler<IViewModel> ActiveActiveViewModelChanged;

        /// <summary>
        /// Called when [before active view model changed].
        /// </summary>
        /// <param name="e">The e.</param>
        protected void OnBeforeActiveViewModelChanged(IViewModel e)
        {
            // Copying the delegate to a local before the null check keeps an unsubscription
            // between the check and the call from causing a null invocation.
            EventHandler<IViewModel> handler = BeforeActiveViewModelChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Called when [active active view model changed].
        /// </summary>
        /// <param name="e">The e.</param>
        protected void OnActiveActiveViewModelChanged(IViewModel e)
        {
            EventHandler<IViewModel> handler = ActiveActiveViewModelChanged;
            if (handler != null) handler(this, e);
        }
        #endregion ViewHelper

        /// <summary>
        /// Task's items
        /// </summary>
        public void StartTaskItems ()
        {
            // The workflow context is reset before the task items view is shown.
            ResetWorkflowContext ();
            ShowView(ViewportViews.TaskItems, null);
        }

        public void StartVaccination(int? vaccinationTabIndex)
        {
            ResetWorkflowContext();
            ViewParameterCollection notificationParameter = null;
            // The tab index is passed only when given. With null, the view is shown with no
            // parameter collection at all.
            if (vaccinationTabIndex != null)
            {
                notificationParameter = new ViewParameterCollection
                {
                    { "VaccinationTabIndex", vaccinationTabIndex }
                };
            }
            ShowView(ViewportViews.VaccinationView, notificationParameter);
        }

        public void StartWorkOrders()
        {
            // Nothing happens without a current master, or when the master is an AdmitPatient
            // workflow. Otherwise the consultation file is opened for the master's Key, cast to
            // Guid, before switching to the work orders view.
            if (CurrentMasterWorkflowDataContext != null)
            {
                if (!CurrentMasterWorkflowDataContext.WorkflowType.Equals(WorkflowType.AdmitPatient))
                {
                    StartConsultationPatientFile(new ConsultationPatientFileParameter((Guid)CurrentMasterWorkflowDataContext.Key));
                    ShowView(ViewportViews.WorkOrdersView);
                }
            }
        }

        /// <summary>
        /// The result is built from four sources in order. First come UpdatePrescriptionService and
        /// RefillPrescription slaves of masters whose InstanceId is among patientUniqueIds. Then
        /// come GroupBatchRefill and GroupBatchTransaction slaves of any master whose stashed
        /// request names one of those patients. An empty id set yields an empty list.
        /// </summary>
        public List<IWorkflowDataContext> GetWorkOrderValidationRelatedWorkflows(IEnumerable<Guid> patientUniqueIds)
        {
            List<IWorkflowDataContext> workflowRelatedWorkOrders = new List<IWorkflowDataContext>();

            // The patient ids are matched against master InstanceIds. The slave sequence is lazy
            // and is enumerated again for each of the two type filters below.
            var patientSlaveWorkflows = WorkflowList.Values.Where(wf => wf.Master != null 
                                                            && patientUniqueIds.Contains(wf.Master.InstanceId)
                                                            && wf.Slave != null).SelectMany(wf => wf.Slave.Values);

            // all type 155 in master
            var updatePrescriptionServiceWorkflows = patientSlaveWorkflows.Where(wf => wf.WorkflowType == WorkflowType.UpdatePrescriptionService);
            workflowRelatedWorkOrders.AddRange(updatePrescriptionServiceWorkflows);

            // all type 153 in master
            var refillPrescriptionWorkflows = patientSlaveWorkflows.Where(wf => wf.WorkflowType == WorkflowType.RefillPrescription);
            workflowRelatedWorkOrders.AddRange(refillPrescriptionWorkflows);

            // types 162 in master
            var blanketTaskItemWorkflows = WorkflowList.Values.Where(wf => wf.Slave != null).SelectMany(wf => wf.Slave.Values)
                .Where(wf => wf.WorkflowType == WorkflowType.GroupBatchRefill);
            // For group refill workflows, the stashed request is restored before it is read. A
            // workflow is included if any selection key is one of the patient ids; for example,
            // ids {A} and selection keys {B, A} include it.
            foreach (var blanketTaskItemWorkflow in blanketTaskItemWorkflows)
            {
                blanketTaskItemWorkflow.RetrieveStash("Group.PatientsRxsSelectionDataContractRequest");
                var patientsRxsSelectionDataContract =  blanketTaskItemWorkflow.TryGetRequestData<WorkingWorkflowDataContract<PatientsRxsSelectionDataContract>>("Group.PatientsRxsSelectionDataContractRequest")?.DataContract;

                if (patientsRxsSelectionDataContract?.Selections != null)
                {
                    var patientUniqueIdWithIssue = patientsRxsSelectionDataContract.Selections.Select(s => s.Key);
                    if (patientUniqueIds.Intersect(patientUniqueIdWithIssue).Any())
                    {
                        workflowRelatedWorkOrders.Add(blanketTaskItemWorkflow);
                    }
                }
            }

            //all type 801 in master
            var scheduledTransactionWorkflows = WorkflowList.Values.Where(wf => wf.Slave != null).SelectMany(wf => wf.Slave.Values)
                .Where(wf => wf.WorkflowType == WorkflowType.GroupBatchTransaction);
            foreach (var scheduledTransactionWorkflow in scheduledTransactionWorkflows)
            {
                // Batch transactions get the same check on their stashed transaction array.
                // Entries without a PatientSummary are skipped before their UniqueIds are compared
                // with the patient ids.
                scheduledTransactionWorkflow.RetrieveStash("TransactionListParam");
                var scheduledTransactions = scheduledTransactionWorkflow.TryGetRequestData<ScheduledTransactionSearchResultDataContract[]>("TransactionListParam");

                if (scheduledTransactions != null)
                {
                    var patientUniqueIdWithIssue = scheduledTransactions.Where(r => r.PatientSummary != null).Select(r => r.PatientSummary.UniqueId);
                    if (patientUniqueIds.Intersect(patientUniqueIdWithIssue).Any())
                    {
                        workflowRelatedWorkOrders.Add(scheduledTransactionWorkflow);
                    }
                }
            }

            return workflowRelatedWorkOrders;
        }
        protected partial class MasterWorkflow
        {
            /// <summary>
            /// This back-reference to the owning controller is readonly, so it can only be assigned
            /// in a constructor of MasterWorkflow.
            /// </summary>
            private readonly WorkflowClientController _workflowClientController;
        }
    }


}
