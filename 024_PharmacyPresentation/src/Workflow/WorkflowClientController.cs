using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Common.Event;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Workflow.Client.Interface.DIS;
using Infrastructure.Workflow.Client.Interface.Dispenser;
using Infrastructure.Workflow.Client.Interface.Group;
using Infrastructure.Workflow.Client.Interface.Patient;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Interface.Printing;
using Pharmacy.Presentation.Providers;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.Interface;
using Infrastructure.Proxy;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Regions;

namespace Pharmacy.Presentation.Workflow
{
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowSlaveEventProvider,
        IWorkflowClientController, IWorkflowProxyBase, IWorkflowDataContextProvider, IPresentationService
    {
        #region Fields
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmClient;
        private Action<Guid> _nextPrefetchRxSummaryAction;

        #region Event Fields
        private readonly MultiThreadEvent<MilestoneUpdateArgument> _onMilestoneUpdated = new MultiThreadEvent<MilestoneUpdateArgument>();
        private readonly MultiThreadEvent<WorkflowCreateEventArgs> _onWorkflowCreated = new MultiThreadEvent<WorkflowCreateEventArgs>();

        private readonly MultiThreadEvent<WorkflowDeleteEventArgs> _onWorkflowDeleted = new MultiThreadEvent<WorkflowDeleteEventArgs>();

        private readonly MultiThreadEvent<WorkflowRefreshEventArgs> _onWorkflowRefresh = new MultiThreadEvent<WorkflowRefreshEventArgs>();

        private readonly MultiThreadEvent<WorkflowRefreshEventArgs> _onWorkflowRefreshNotifications
            = new MultiThreadEvent<WorkflowRefreshEventArgs>();

        private readonly MultiThreadEvent<WorkflowRefreshEventArgs> _onWorkflowRefreshState
            = new MultiThreadEvent<WorkflowRefreshEventArgs>();

        private readonly MultiThreadEvent<List<IWorkflowDataContext>> _onWorkflowItemCollectionUpdated =
            new MultiThreadEvent<List<IWorkflowDataContext>>();

        private readonly MultiThreadEvent<WorkflowSlaveArgument> _onWorkflowSlaveCreated =
            new MultiThreadEvent<WorkflowSlaveArgument>();

        private readonly MultiThreadEvent<WorkflowSlaveArgument> _onWorkflowSlaveCancelled =
            new MultiThreadEvent<WorkflowSlaveArgument>();

        private readonly MultiThreadEvent<WorkflowSlaveArgument> _onWorkflowSlaveCompleted =
            new MultiThreadEvent<WorkflowSlaveArgument>();

        private readonly MultiThreadEvent<PrescriptionServiceDataContract> _onPrescriptionServicePersisted = new MultiThreadEvent<PrescriptionServiceDataContract>();

        private readonly MultiThreadEvent<WorkflowDataContextStatusChanged> _onWorkflowDataContextStatusChangedHandler =
            new MultiThreadEvent<WorkflowDataContextStatusChanged>();

        private readonly IWorkflowClientManager _workflowClientManager;

        private readonly IApplicationContext _applicationContext;
        #endregion

        /// <summary>
        /// Keyed by workflow instance id; concurrent because notifications arrive on several
        /// threads.
        /// </summary>
        protected readonly ConcurrentDictionary<Guid, NotificationLastStatus> WorkflowsLastNotificationSequenceId =
            new ConcurrentDictionary<Guid, NotificationLastStatus>();

        /// <summary>
        /// Keyed by the master workflow's instance id; each entry holds the master and its slave
        /// list.
        /// </summary>
        protected readonly ConcurrentDictionary<Guid, MasterWorkflow> WorkflowList =
            new ConcurrentDictionary<Guid, MasterWorkflow>();

        /// <summary>
        /// Maximum idle wait of the background worker when there is nothing to process.
        /// </summary>
        private readonly TimeSpan _minimumMasterWaitTime = TimeSpan.FromMilliseconds(20.0);
        protected readonly BackgroundThread MasterWorkflowBackgroundWorker;
        private readonly object _masterWorkflowLock = new object();

        private readonly object _notificationLock = new object();

        private IMasterWorkflowDataContext _currentlyLoadingMasterWorkflowDataContext;

        private IMasterWorkflowDataContext _lastEventWorkflowDataContext;

        private readonly Lazy<IViewportManager> _viewportManagerFactory;

        private readonly Lazy<IConsultPatientWorkflowProxy> _consultPatientWorkflowFactory;

        private readonly Lazy<ICreatePatientWorkflowProxy> _createPatientWorkflowFactory;

        private readonly Lazy<IUpdatePatientWorkflowProxy> _updatePatientWorkflowFactory;

        private readonly Lazy<IUpdatePrescriptionServiceWorkflowProxy> _updatePrescriptionServiceWorkflowProxy;

        private readonly Lazy<ICreatePrescriptionWorkflowProxy> _createPrescriptionWorkflowProxy;

        private readonly Lazy<IUserConnectWorkflowProxy> _userConnectWorkflowProxy;

        private readonly Lazy<IUserDisconnectWorkflowProxy> _userDisconnectWorkflowProxy;

        private readonly Lazy<IDisPatientSearchWorkflowProxy> _disPatientSearchWorkflowProxy;

        private readonly Lazy<IChangeUserPasswordWorkflowProxy> _changeUserPasswordWorkflowProxy;
        
        private readonly Lazy<IUserPreferenceWorkflowProxy> _userPreferenceWorkflowProxy;

        private readonly Lazy<IPrescribeAcceptedERarPrescriptionWorkflowProxy>
            _prescribeAcceptedERarPrescriptionWorkflowFactory;

        private readonly Lazy<IConsultPatientGroupWorkflowProxy> _consultPatientGroupWorkflowFactory;

        private readonly Lazy<IConsultTransactionGroupWorkflowProxy> _consultTransactionGroupWorkflowFactory;

        private readonly Lazy<IPrintingWorkflowProxy> _printWorkflowProxy;

        private readonly Lazy<IPrintingWithoutConsultationWorkflowProxy> _printingWithoutConsultationWorkflowProxy;

        private readonly Lazy<IManageBalanceOwingWorkflowProxy> _manageBalanceOwingWorkflowProxy;

        private readonly Lazy<IBatchPreAuthorizedRefillsWorkflowProxy> _batchPreAuthorizedRefillsWorkflowProxyFactory;

        private readonly Lazy<ISendToDispenserWorkflowProxy> _sendToDispenserWorkflowProxy;

        private readonly Lazy<IRefillPrescriptionWorkflowProxy> _refillPrescriptionWorkflowProxy;
        
        private readonly Lazy<IShellPatientDetailViewModel> _shellPatientDetailViewModel;

        private readonly Lazy<IManageDashboardTileWorkflowProxy> _manageDashboardTileWorkflowProxy;

        private readonly Lazy<IViewFactory> _viewFactoryFactory;



        private readonly Lazy<IPatientDataHandler> _patientDataHandlerFactory;

        private readonly IEventManager _eventManager;

        private readonly Lazy<IDisDataHandler> _disDataHandler;



        private readonly WorkflowQueueManager _workflowQueueManager;

        private const string CreateGroupUrlPrefix = "/Groups/Create";

        private IWorkflowDataContext _lastSlaveWorkflowRemoved;

        /// <summary>
        /// Read from several threads without taking a lock.
        /// </summary>
        private volatile IWorkflowDataContext _selectedWorkflowDataContext;

        private IWorkflowDataContext _lastWorkflowBeforePrint;

        private bool _settingActiveWorkflow;

        private IViewModel _activeViewModel;
        #endregion

        #region Constructor
        // The constructor of another version of this controller (a base taking the application
        // context, the controller as its own workflow client manager): WorkflowClientController.Initialization.cs
        // holds the constructor built, against ModuleWorkflowProxyFactory's factories.
#if WORKFLOW_CLIENT_CONTROLLER_OTHER_VERSION
        public WorkflowClientController(
            IApplicationContext applicationContext,
            Func<IPharmacyCdmServiceSimpleClient> cdmClient,
            Lazy<IApplicationLogger> applicationLogger,
            IRegionManager regionManager,
            Lazy<IViewportManager> viewportManagerFactory,
            Lazy<IConsultPatientWorkflowProxy> consultPatientWorkflowFactory,
            Lazy<ICreatePatientWorkflowProxy> createPatientWorkflowFactory,
            Lazy<IUpdatePatientWorkflowProxy> updatePatientWorkflowFactory,
            Lazy<IUpdatePrescriptionServiceWorkflowProxy> updatePrescriptionServiceWorkflowProxy,
            Lazy<ICreatePrescriptionWorkflowProxy> createPrescriptionWorkflowProxy,
            Lazy<IPrescribeAcceptedERarPrescriptionWorkflowProxy> prescribeAcceptedERarPrescriptionWorkflowFactory,
            Lazy<IConsultPatientGroupWorkflowProxy> consultPatientGroupWorkflowFactory,
            Lazy<IConsultTransactionGroupWorkflowProxy> consultTransactionGroupWorkflowFactory,
            Lazy<IPrintingWorkflowProxy> printingWorkflowProxy,
            Lazy<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxy,
            Lazy<IUserPreferenceWorkflowProxy> userPreferenceWorkflowProxy,
            Lazy<IDisDataHandler> disDataHandler,
            Lazy<IViewFactory> viewFactoryFactory,
            Lazy<IPatientDataHandler> patientDataHandlerFactory, 
            Lazy<IUserConnectWorkflowProxy> userConnectWorkflowProxy,
            Lazy<IUserDisconnectWorkflowProxy> userDisconnectWorkflowProxy,
            Lazy<IDisPatientSearchWorkflowProxy> disPatientSearchWorkflowProxy,
            Lazy<IManageBalanceOwingWorkflowProxy> manageBalanceOwingWorkflowProxy,
            Lazy<IBatchPreAuthorizedRefillsWorkflowProxy> batchPreAuthorizedRefillsWorkflowProxyFactory,
            Lazy<ISendToDispenserWorkflowProxy> sendToDispenserWorkflowProxy,
            Lazy<IRefillPrescriptionWorkflowProxy> refillPrescriptionWorkflowProxy,
            Lazy<IChangeUserPasswordWorkflowProxy> changeUserPasswordWorkflowProxy, 
            Lazy<IShellPatientDetailViewModel> shellPatientDetailViewModel, ICacheDataHandler dataCacheService, 
            IEventManager eventManager,
            Lazy<IManageDashboardTileWorkflowProxy> manageDashboardTileWorkflowProxy)
            : base(applicationContext)
        {

            _applicationContext = applicationContext;
            _cdmClient = cdmClient;
            _applicationLogger = applicationLogger;

            // Only the dependencies checked here are required; the remaining ones are stored
            // without a null check.
            _viewportManagerFactory = viewportManagerFactory ?? throw new ArgumentNullException(nameof(viewportManagerFactory));
            _consultPatientWorkflowFactory = consultPatientWorkflowFactory ??
                throw new ArgumentNullException(nameof(consultPatientWorkflowFactory));
            _createPatientWorkflowFactory = createPatientWorkflowFactory ??
                throw new ArgumentNullException(nameof(createPatientWorkflowFactory));
            _updatePatientWorkflowFactory = updatePatientWorkflowFactory ??
                throw new ArgumentNullException(nameof(updatePatientWorkflowFactory));
            _updatePrescriptionServiceWorkflowProxy = updatePrescriptionServiceWorkflowProxy ??
                throw new ArgumentNullException(nameof(updatePrescriptionServiceWorkflowProxy));
            _createPrescriptionWorkflowProxy = createPrescriptionWorkflowProxy ??
                throw new ArgumentNullException(nameof(createPrescriptionWorkflowProxy));
            _prescribeAcceptedERarPrescriptionWorkflowFactory = prescribeAcceptedERarPrescriptionWorkflowFactory ??
                throw new ArgumentNullException(nameof(prescribeAcceptedERarPrescriptionWorkflowFactory));
            _consultPatientGroupWorkflowFactory = consultPatientGroupWorkflowFactory ??
                throw new ArgumentNullException(nameof(consultPatientGroupWorkflowFactory));
            _consultTransactionGroupWorkflowFactory = consultTransactionGroupWorkflowFactory ??
                throw new ArgumentNullException(nameof(consultTransactionGroupWorkflowFactory));
            _printWorkflowProxy = printingWorkflowProxy ??
                throw new ArgumentNullException(nameof(printingWorkflowProxy));
            _printingWithoutConsultationWorkflowProxy = printingWithoutConsultationWorkflowProxy;
            _manageBalanceOwingWorkflowProxy = manageBalanceOwingWorkflowProxy;
            _batchPreAuthorizedRefillsWorkflowProxyFactory = batchPreAuthorizedRefillsWorkflowProxyFactory;
            _sendToDispenserWorkflowProxy = sendToDispenserWorkflowProxy;
            _refillPrescriptionWorkflowProxy = refillPrescriptionWorkflowProxy;
            _userPreferenceWorkflowProxy = userPreferenceWorkflowProxy;
            _viewFactoryFactory = viewFactoryFactory;
            _patientDataHandlerFactory = patientDataHandlerFactory;

            _shellPatientDetailViewModel = shellPatientDetailViewModel;
            _manageDashboardTileWorkflowProxy = manageDashboardTileWorkflowProxy;
            _userConnectWorkflowProxy = userConnectWorkflowProxy;
            _userDisconnectWorkflowProxy = userDisconnectWorkflowProxy;
            _disPatientSearchWorkflowProxy = disPatientSearchWorkflowProxy;
            _changeUserPasswordWorkflowProxy = changeUserPasswordWorkflowProxy;

            _eventManager = eventManager;
            _disDataHandler = disDataHandler;

            // The controller serves as its own workflow client manager.
            _workflowClientManager = this;


            // Created before the background worker starts, so queued work always has a manager to
            // go to.
            _workflowQueueManager = new WorkflowQueueManager(_applicationLogger);

            WorkflowsLastNotificationSequenceId = new ConcurrentDictionary<Guid, NotificationLastStatus>();

            MasterWorkflowBackgroundWorker = new BackgroundThread(
                (c) => DoSetCurrentMasterWorkflow(),
                60000,
                "WorkflowClientController");

        }
#endif
        #endregion

        #region Workflow Queue
        protected IApplicationLogger ApplicationLogger => _applicationLogger.Value;


        /// <summary>
        /// Passes this controller as the owner-side provider of every data context it creates.
        /// </summary>
        protected IWorkflowDataContext CreateWorkflowDataContext(
            WorkflowItem workflowItem = null, WorkflowOwner workflowOwner = null)
            => base.CreateWorkflowDataContext(this, workflowItem, workflowOwner);


        #region Workflow Events
        public IMultiThreadEvent<MilestoneUpdateArgument> OnMilestoneUpdated => _onMilestoneUpdated;

        public IMultiThreadEvent<WorkflowCreateEventArgs> OnWorkflowCreated => _onWorkflowCreated;

        public IMultiThreadEvent<WorkflowDeleteEventArgs> OnWorkflowDeleted => _onWorkflowDeleted;

        public IMultiThreadEvent<WorkflowRefreshEventArgs> OnWorkflowRefresh => _onWorkflowRefresh;

        public IMultiThreadEvent<WorkflowRefreshEventArgs> OnWorkflowRefreshNotifications => _onWorkflowRefreshNotifications;

        public IMultiThreadEvent<WorkflowRefreshEventArgs> OnWorkflowRefreshState => _onWorkflowRefreshState;

        public IMultiThreadEvent<List<IWorkflowDataContext>> OnWorkflowItemCollectionUpdated => _onWorkflowItemCollectionUpdated;

        public IMultiThreadEvent<WorkflowSlaveArgument> OnWorkflowSlaveCreated => _onWorkflowSlaveCreated;

        public IMultiThreadEvent<WorkflowSlaveArgument> OnWorkflowSlaveCancelled => _onWorkflowSlaveCancelled;

        public IMultiThreadEvent<WorkflowSlaveArgument> OnWorkflowSlaveCompleted => _onWorkflowSlaveCompleted;

        public IMultiThreadEvent<PrescriptionServiceDataContract> OnPrescriptionServicePersisted => _onPrescriptionServicePersisted;

        public IMultiThreadEvent<WorkflowDataContextStatusChanged> OnWorkflowDataContextStatusChangedHandler
            => _onWorkflowDataContextStatusChangedHandler;
        #endregion


        /// <summary>
        /// Returns the context itself when it is already a master. Otherwise it looks up the master
        /// by MasterUniqueId and returns null when that master is not in WorkflowList.
        /// </summary>
        public IMasterWorkflowDataContext GetMasterWorkflowDataContext(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
                return null;

            var masterWorkflowDataContext =
                CastMasterWorkflow(workflowDataContext);
            if (masterWorkflowDataContext != null)
                return masterWorkflowDataContext;

            WorkflowList.TryGetValue(workflowDataContext.MasterUniqueId, out MasterWorkflow masterWorkflow);

            return masterWorkflow?.Master;
        }

        /// <summary>
        /// A DIS patient search master counts as one workflow. Any other master counts its slaves,
        /// so a master with no slaves adds zero. For example, a search plus a master with 3 slaves
        /// gives 4.
        /// </summary>
        public int GetWorkflowCount()
            => WorkflowList.Select(workflow =>
                workflow.Value.Master.WorkflowType == WorkflowType.PatientSearchDis ? 1 : workflow.Value.Slave.Count)
                .Sum();

        /// <summary>
        /// Looks up by the master's instance id; returns null when no entry exists.
        /// </summary>
        public IWorkflowDataContext GetMasterWorkflowDataContext(Guid instanceId)
        {
            WorkflowList.TryGetValue(instanceId, out MasterWorkflow masterWorkflow);

            return masterWorkflow?.Master;
        }

        protected IMasterWorkflowDataContext CurrentlyLoadingMasterWorkflowDataContext
        {
            get => _currentlyLoadingMasterWorkflowDataContext;
            // The handler is removed from the previous context before the new one is stored, so at
            // most one loading context notifies this controller. Assigning the same value removes
            // the handler and adds it back once.
            set
            {
                if (_currentlyLoadingMasterWorkflowDataContext as IConsultationWorkflowDataContext != null)
                    (_currentlyLoadingMasterWorkflowDataContext as IConsultationWorkflowDataContext).OnWorkflowDataContextStatusChangedHandler.Event -= OnMasterWorkflowDataContextStatusChanged;

                _currentlyLoadingMasterWorkflowDataContext = value;

                if (_currentlyLoadingMasterWorkflowDataContext as IConsultationWorkflowDataContext != null)
                    (_currentlyLoadingMasterWorkflowDataContext as IConsultationWorkflowDataContext).OnWorkflowDataContextStatusChangedHandler.Event += OnMasterWorkflowDataContextStatusChanged;
            }
        }

        /// <summary>
        /// Derived on every read from ActiveWorkflow, so it changes as soon as the active workflow
        /// changes.
        /// </summary>
        public IMasterWorkflowDataContext CurrentMasterWorkflowDataContext
            => GetMasterWorkflowDataContext(ActiveWorkflow);

        private void SetCurrentMasterWorkflow(
            IMasterWorkflowDataContext masterWorkflow, 
            Action callback = null,
            IMasterWorkflowDataContext oldMasterWorkflowDataContext = null)
        {
            lock (_eventLock)
            {
                // Selecting the context that is already wired up returns at once. Nothing is
                // subscribed twice, and no deactivate or activate request is queued.
                if (_lastEventWorkflowDataContext == masterWorkflow)
                    return;

                if (_lastEventWorkflowDataContext != null)
                {
                    // Replacing the event objects drops every subscriber on the old master, not
                    // only this controller's handlers. Anything else that subscribed to these
                    // events on that context stops receiving them too.
                    _lastEventWorkflowDataContext.OnWorkflowNotificationAvailable =
                        new MultiThreadEvent<WorkflowNotificationAvailable>();
                    _lastEventWorkflowDataContext.OnWorkflowNotificationRemoved =
                        new MultiThreadEvent<List<WorkflowNotificationRemoved>>();

                    if (_lastEventWorkflowDataContext is IConsultationWorkflowDataContext consultworklowDataContext)
                    {
                        consultworklowDataContext.OnSlaveWorkflowCreated =
                            new MultiThreadEvent<WorkflowCreate>();
                        consultworklowDataContext.OnSlaveWorkflowEnded =
                            new MultiThreadEvent<WorkflowEnd>();
                        consultworklowDataContext.OnPatientRequestData =
                            new MultiThreadEvent<InitializeRequestDataEventArgs>();
                        consultworklowDataContext.OnPrescriptionServicePersisted = new MultiThreadEvent<PrescriptionServiceDataContract>();
                    }

                    _lastEventWorkflowDataContext = null;
                }

                if (masterWorkflow != null)
                {
                    masterWorkflow.OnWorkflowNotificationAvailable.Event +=
                        OnWorkflowNotificationAvailable;
                    masterWorkflow.OnWorkflowNotificationRemoved.Event +=
                        OnWorkflowNotificationRemoved;

                    if (masterWorkflow is IConsultationWorkflowDataContext consultworklowDataContext)
                    {
                        consultworklowDataContext.OnSlaveWorkflowCreated.Event +=
                            OnSlaveWorkflowCreated;
                        consultworklowDataContext.OnSlaveWorkflowEnded.Event +=
                            OnSlaveWorkflowEnded;
                        consultworklowDataContext.OnPatientRequestData.Event +=
                            OnInitializeRequestDataOnEvent;
                        consultworklowDataContext.OnPrescriptionServicePersisted.Event += OnPrescriptionServicePersistedEvent;
                    }

                    _lastEventWorkflowDataContext = masterWorkflow;
                }
            }

            // Picking a different master while another is still loading cancels the one that is
            // loading. Passing null clears the subscriptions without cancelling it.
            if (CurrentlyLoadingMasterWorkflowDataContext != null && masterWorkflow != null &&
                masterWorkflow != CurrentlyLoadingMasterWorkflowDataContext)
                CurrentlyLoadingMasterWorkflowDataContext.SetContextStatus(WorkflowDataContextStatus.Cancel);

            // An explicit old context takes priority. Otherwise the old context is taken from
            // ActiveWorkflow at enqueue time, before the background worker gets to the request.
            if (oldMasterWorkflowDataContext != null)
                EnqueueMasterWorkflowSubscription(masterWorkflow, callback, oldMasterWorkflowDataContext);
            else
                EnqueueMasterWorkflowSubscription(masterWorkflow, callback, CurrentMasterWorkflowDataContext);
        }

        protected virtual void EnqueueMasterWorkflowSubscription(IMasterWorkflowDataContext masterWorkflow,
            Action callback, IMasterWorkflowDataContext oldMasterWorkflowDataContext)
        {
            // The request is queued and the worker is signalled, so the caller never blocks on
            // activation or deactivation.
            WorkflowSetCurrentMasterQueue.Enqueue(new CurrentMasterWorkflow()
            {
                OldMasterWorkflowDataContext = oldMasterWorkflowDataContext,
                MasterWorkflowDataContext = masterWorkflow,
                MasterWorkflowDataContextCallback = callback
            });
            _masterWorkflowProcess.Set();

        }

        /// <summary>
        /// Runs on the background worker and handles at most one queued request per pass. When the
        /// queue is empty it waits up to 20 ms, or until a new request signals, so the loop does
        /// not spin.
        /// </summary>
        protected void DoSetCurrentMasterWorkflow()
        {
            if (!WorkflowSetCurrentMasterQueue.TryDequeue(out var currentMasterWorkflow))
            {
                _masterWorkflowProcess.WaitOne(_minimumMasterWaitTime);
                return;
            }

            // The old master is deactivated before the new one is activated, so the two are never
            // active at the same time.
            if (currentMasterWorkflow.OldMasterWorkflowDataContext != null)
            {
                Deactivate(currentMasterWorkflow.OldMasterWorkflowDataContext);
            }

            // A null new master only deactivates the old one; nothing is activated and nothing is
            // refreshed.
            if (currentMasterWorkflow.MasterWorkflowDataContext == null)
                return;

            Activate(currentMasterWorkflow.MasterWorkflowDataContext, currentMasterWorkflow.MasterWorkflowDataContextCallback);
            // Notifications are refreshed only after activation returns or times out.
            // long.MaxValue is passed as the sequence id here in place of one taken from a server
            // notification.
            RefreshWorkflowNotifications(currentMasterWorkflow.MasterWorkflowDataContext);
        }

        public void ManageBatchNotifications(List<WorkflowManageNotificationRequest> manageNotificationRequests)
        {
            var sendData = new WorkflowInstanceDataContract<List<WorkflowManageNotificationRequest>>
            {
                Data = manageNotificationRequests
            };
            // Sent against whichever master is current at send time. The response callback ignores
            // its result.
            WorkflowSendClientProxy.Send(new SendWorkflowCommand(SendWorkflowCommandType.ManageBatchNotifications),
                CurrentMasterWorkflowDataContext, sendData, (b) => { });
        }

        private void Deactivate(IMasterWorkflowDataContext workflowDataContext, Action callback = null)
        {
            if (workflowDataContext == null)
                return;

            workflowDataContext.SetContextStatus(WorkflowDataContextStatus.Inactive);

            var resetEvent = new ManualResetEvent(false);
            // The wait below is released only from the observable callback. The caller's callback
            // is likewise invoked only on that path.
            if (workflowDataContext is IObservableWorkflowDataContext observableDataContext)
                observableDataContext.Deactivate((c) =>
                {
                    resetEvent.Set();
                    callback?.Invoke();
                });

            // Waits at most 5 seconds for the deactivation callback, then carries on regardless.
            // The callback may still fire later, after the next context has been activated.
            resetEvent.WaitOne(5000);
        }

        private void Activate(IMasterWorkflowDataContext workflowDataContext, Action callback = null)
        {
            var observableDataContext = workflowDataContext as IObservableWorkflowDataContext;
            if (observableDataContext == null)
                return;

            var resetEvent = new ManualResetEvent(false);
            // A context that is not observable returns at once, and in that case the callback is
            // never invoked.
            observableDataContext.Activate((c) =>
            {
                resetEvent.Set();
                callback?.Invoke();
            });

            resetEvent.WaitOne(5000);
        }

        private void RefreshWorkflowNotifications(IMasterWorkflowDataContext context)
            => ManageNotificationRetrieval(
                new WorkflowNotificationAvailable
                {
                    MasterWorkflowInstanceId = context.InstanceId,
                    NotificationSequenceId = long.MaxValue
                }, context);

        private void OnWorkflowNotificationRemoved(object sender, List<WorkflowNotificationRemoved> workflowNotificationsRemoved)
        {
            // Removals are applied on the update queue, not on the thread that raised the event.
            _workflowUpdateQueue.Enqueue(() => DoWorkflowRemoveNotifications(workflowNotificationsRemoved), true);
        }

        public void DoWorkflowRemoveNotifications(List<WorkflowNotificationRemoved> notificationsRemoved)
        {
            if (notificationsRemoved.Count <= 0)
                return;

            var workflowsToRefresh = new List<IWorkflowDataContext>();
            foreach (var notificationRemoved in notificationsRemoved)
            {
                var workflowDataContext = FindWorkflow(notificationRemoved.WorkflowInstanceId);

                // Falls back to the master workflow when the instance is unknown or does not hold
                // the removed notification id.
                if (workflowDataContext == null ||
                    workflowDataContext.Notifications.All((n) =>
                        n.NotificationId != notificationRemoved.NotificationId))
                    workflowDataContext = FindWorkflow(notificationRemoved.MasterWorkflowInstanceId);

                var batchPreAuthorizedRefillsWorkflowDataFromGroup = GetGroupBatchRefillWorkflowDataContext(workflowDataContext, notificationRemoved.WorkflowInstanceId);

                if (batchPreAuthorizedRefillsWorkflowDataFromGroup != null)
                    workflowDataContext = batchPreAuthorizedRefillsWorkflowDataFromGroup;

                // Checked after the batch-refill lookup, so if both lookups return a context, the
                // transaction group context is used.
                var workflowTransactionDataFromGroup = GetGroupBatchTransactionWorkflowDataContext(workflowDataContext, notificationRemoved.WorkflowInstanceId);

                if (workflowTransactionDataFromGroup != null)
                    workflowDataContext = workflowTransactionDataFromGroup;

                // Removes every notification carrying that id, not only the first one found.
                workflowDataContext?.RemoveAllNotifications(n => n.NotificationId == notificationRemoved.NotificationId);

                // Each context is refreshed once, even when several removals point to it.
                if (workflowsToRefresh.Contains(workflowDataContext) == false)
                    workflowsToRefresh.Add(workflowDataContext);
            }

            foreach (var workflowDataContext in workflowsToRefresh)
                RefreshWorkflowNotifications(workflowDataContext, WorkflowRefreshType.RemoveNotification);
        }

        /// <summary>
        /// Each incoming notification is handed straight to retrieval, without the current master
        /// context as an argument.
        /// </summary>
        protected void OnWorkflowNotificationAvailable(object sender,
            WorkflowNotificationAvailable workflowNotificationAvailable)
        {
            ManageNotificationRetrieval(
                workflowNotificationAvailable);
        }
        #endregion
    }
}
