/*
 * Keeps a UI-bound list of workflow view models in step with events pushed by the workflow client
 * controller. Add and remove requests are not applied directly. They are merged per instance id in
 * a pending dictionary, queued by id, and drained by a background worker. The worker runs any
 * data-contract fetch on its own thread, then inserts or removes rows on the UI scheduler.
 * WorkflowListLock guards reads and writes of the list, and WPF binding is given the same lock for
 * collection synchronization. Milestones that arrive before their workflow row exists are buffered
 * in a static map and applied when the row is inserted, and selection follows the application's
 * active workflow context.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Infrastructure.Common;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Workflow;
using Infrastructure.DataContract.Enum;
using Infrastructure.Printing;
using Pharmacy.Presentation.Log;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Printing;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Rows are WorkflowDataViewModel instances; the collection is also the dashboard event
    /// provider that the constructor registers with the controller.
    /// </summary>
    public class WorkflowDataViewModelCollection : ObservableCollection<WorkflowDataViewModel>,
        IDashboardEventProvider
    {
        /// <summary>
        /// Dispatcher of the thread that constructed the collection; every dashboard event handler
        /// below marshals its work onto it.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        private readonly IApplicationContext _applicationContext;
        private readonly IUnityContainer _container;
        private readonly IWorkflowClientController _workflowClientController;
        /// <summary>
        /// Single monitor for the list. Monitor is reentrant, so methods that already hold it can
        /// still call FindWorkflow, which takes it again.
        /// </summary>
        private readonly object _workflowListLock = new object();
        private WorkflowDataViewModel _selectedWorkflow;

        public IWorkflowClientController WorkflowClientController => _workflowClientController;

        public object WorkflowListLock => _workflowListLock;

        public WorkflowDataViewModel SelectedWorkflow
        {
            get { return _selectedWorkflow; }
            // Clears IsSelected on the previous row and sets it on the new one. Assigning the
            // current value returns early and raises no event.
            set
            {
                if (_selectedWorkflow == value)
                {
                    return;
                }

                if (_selectedWorkflow != null)
                {
                    _selectedWorkflow.IsSelected = false;
                }

                _selectedWorkflow = value;

                if (_selectedWorkflow != null)
                {
                    _selectedWorkflow.IsSelected = true;
                }

                // Raised with a null sender, including when the selection is cleared to null.
                if (SelectedWorkflowChanged != null)
                {
                    SelectedWorkflowChanged.Invoke(null, new EventArgs());
                }
            }
        }

        public WorkflowDataViewModelCollection(IWorkflowClientController workflowClientController,
            IApplicationContext applicationContext,
            IUnityContainer container) : base()
        {
            _container = container;
            // Captured here, so the handlers run on the dispatcher of whichever thread builds this
            // collection.
            _dispatcher = Dispatcher.CurrentDispatcher;
            _applicationContext = applicationContext;
            _applicationContext.OnActiveWorkflowContextChanged.Event += OnActiveWorkflowContextChanged;

            _workflowClientController = workflowClientController;
            // Subscribing for events pushed by worklfow client shell
            WorkflowClientController.SubscribeDashboard(this);

            // The handler fires for every collection WPF registers. Each time, it enables
            // synchronization for this collection with WorkflowListLock, so bindings take the same
            // lock as the worker and the handlers.
            BindingOperations.CollectionRegistering += (s, e) =>
            {
                BindingOperations.EnableCollectionSynchronization(this, WorkflowListLock);
            };

            //Create Queue
            _workflowDataContextQueue = new ConcurrentQueue<Guid>();
            // Pending work keyed by instance id. Together with the queue of ids, it keeps at most
            // one pending entry per id (see EnqueueProcessItem).
            _workflowItemToProcess = new ConcurrentDictionary<Guid, WorkflowItemToProcess>();

            // Upper bound on each wait for _processEvent, so a pass polls the queue after at most
            // 100 ms even when nothing signals.
            _minimumWaiting = TimeSpan.FromMilliseconds(100);

            // ProcessWorkflowData is the worker's body; exceptions raised on the worker are
            // reported through OnException and logged with the active user.
            var backgroundThreadParameters = new Infrastructure.Common.Thread.BackgroundThreadParameters(ProcessWorkflowData, 0);
            _workflowBackgroundAddWorker = new Infrastructure.Common.Thread.BackgroundThread(backgroundThreadParameters);
            _workflowBackgroundAddWorker.OnException.Event += (sender, exception) =>
            {
                _container.Resolve<IApplicationLogger>()
                    .LogError(exception, ErrorCode.WorkflowDataViewModelCollectionBackgroundThreadOnException,
                        applicationContext.ActiveUser);
            };


            // Started last, after the queue, dictionary and wait interval exist, because
            // ProcessWorkflowData reads all three.
            _workflowBackgroundAddWorker.Start();
        }

        public bool AllowSelection(IWorkflowDataContext workflowItem)
        {
            return WorkflowClientController.AllowSelection(workflowItem);
        }

        public void SetActiveWorkflow(IWorkflowDataContext workflowItem)
        {
            // The metrics log starts before the controller switches the view, so the measured span
            // covers the switch.
            MetricsLogger.StartMetricsLog(MetricsType.SwitchPatientInWorkflowViewer);
            WorkflowClientController.SetViewActiveWorkflow(workflowItem);
        }

        /// <summary>
        /// Linear search under the lock; returns null when no row has the id.
        /// </summary>
        public WorkflowDataViewModel FindWorkflow(Guid instanceId)
        {
            lock (WorkflowListLock)
            {
                return this.FirstOrDefault(o => o.WorkflowInstanceId == instanceId);
            }
        }

        /// <summary>
        ///     This function updates the data context and notify all change subscribers (maintained by CollectionChanged event
        ///     subscription)
        /// </summary>
        /// <param name="workflowDataContext"></param>
        public void UpdateWorkflow(IWorkflowDataContext workflowDataContext)
        {
            lock (WorkflowListLock)
            {
                var workflow = FindWorkflow(workflowDataContext.InstanceId);
                if (workflow == null)
                {
                    return;
                }

                // A locked row loses the selection before it is updated. IsLocked is read from the
                // row's state before Update applies the new context.
                if (workflow.IsLocked && SelectedWorkflow != null &&
                    SelectedWorkflow.WorkflowInstanceId == workflow.WorkflowInstanceId)
                {
                    SelectedWorkflow = null;
                }

                workflow.Update(workflowDataContext);
                // Replace with the same item as both old and new tells bound views to refresh that
                // row without moving it.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, workflow, workflow));
            }
        }

        public void UpdateWorkflowNotifications(IWorkflowDataContext workflowDataContext)
        {
            lock (WorkflowListLock)
            {
                var workflow = FindWorkflow(workflowDataContext.InstanceId);
                if (workflow == null)
                {
                    return;
                }

                // Same deselection rule as UpdateWorkflow, applied before the notifications
                // change.
                if (workflow.IsLocked && SelectedWorkflow != null &&
                    SelectedWorkflow.WorkflowInstanceId == workflow.WorkflowInstanceId)
                {
                    SelectedWorkflow = null;
                }

                workflow.UpdateNotifications(workflowDataContext);
                // After any notification change, the billing indicators of every row are
                // recomputed, not only this row's.
                UpdateBillingNotifications();
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Replace, workflow, workflow));
            }
        }

        /// <summary>
        /// Merges by id. Example: an Add for id A is pending and a Remove for A arrives. The update
        /// factory clears mustEnqueue and stores the Remove carrying the Add's data context, so the
        /// single queued A later yields a Remove. A second Add for A keeps the stored item and
        /// queues nothing. Only a newly created key enqueues the id and wakes the worker.
        /// </summary>
        private void EnqueueProcessItem(WorkflowItemToProcess itemToProcess)
        {
            bool mustEnqueue = true;

            _workflowItemToProcess.AddOrUpdate(itemToProcess.WorkflowInstanceId, itemToProcess, (guid, process) =>
            {
                mustEnqueue = false;

                if (itemToProcess.ProcessType == WorkflowItemToProcess.ActionToProcess.Remove)
                {
                    itemToProcess.WorkflowDataContext = process.WorkflowDataContext;
                    return itemToProcess;
                }

                return process;
            });

            if (!mustEnqueue)
            {
                return;
            }

            _workflowDataContextQueue.Enqueue(itemToProcess.WorkflowInstanceId);
            // Wakes the worker before its 100 ms wait runs out.
            _processEvent.Set();
        }

        protected virtual void AddWorkflow(IWorkflowDataContext workflowItem)
        {
            // There is anothe workflow data on waiting queue
            if (_workflowDataContextQueue.Contains(workflowItem.InstanceId))
            {
                return;
            }

            Action intermediateAction = null;
            // Chooses a data-contract fetch by workflow type; it runs later on the worker thread,
            // before the row is inserted. Other types get no action.
            if (workflowItem.WorkflowType == WorkflowType.Patient)
            {
                intermediateAction =
                    () => { workflowItem.GetPatientDataContract(); };
            }

            if (workflowItem.WorkflowType == WorkflowType.ConsultPatientGroup)
            {
                intermediateAction =
                    () => { workflowItem.GetGroupDataContract(); };
            }

            if (workflowItem.WorkflowType == WorkflowType.SubTypePatientGroupPatient)
            {
                intermediateAction =
                    () => { workflowItem.GetSubWorkflowTypeDataContract(); };
            }

            var itemToProcess = new WorkflowItemToProcess(workflowItem, WorkflowItemToProcess.ActionToProcess.Add,
                    intermediateAction);
            EnqueueProcessItem(itemToProcess);
        }

        private void RemoveWorkflow(Guid workflowIntanceId)
        {
            // Selection is cleared at once on the calling thread, before the removal itself is
            // queued and run.
            if (SelectedWorkflow != null && SelectedWorkflow.WorkflowInstanceId == workflowIntanceId)
            {
                SelectedWorkflow = null;
            }

            var itemToProcess = new WorkflowItemToProcess(workflowIntanceId, WorkflowItemToProcess.ActionToProcess.Remove);
            EnqueueProcessItem(itemToProcess);
        }

        private void RemoveItem(WorkflowDataViewModel itemToProcess)
        {
            // Runs on the UI scheduler and is not awaited. Under the lock it removes rows whose
            // current context names this item as master, then the item itself, then refreshes
            // billing indicators. Only direct matches are removed.
            TaskManager.StartNewWithNoContext(wDc =>
            {
                lock (WorkflowListLock)
                {
                    //if we have an master item get all her childrens of workflow type group or group transaction or sub type patient 
                    // group patient
                    var workflowsNeedRemove = new List<WorkflowDataViewModel>();
                    if (itemToProcess != null && this.Any())
                    {
                        // Matches are gathered first and removed in a second loop, so the
                        // collection is not modified while it is enumerated.
                        foreach (var workflowDataViewModel in this.ToList())
                        {
                            if (workflowDataViewModel.GetCurrentWorkflowContext() != null)
                            {
                                if ((workflowDataViewModel.GetCurrentWorkflowContext().MasterUniqueId ==
                                     itemToProcess.WorkflowInstanceId))
                                {
                                    workflowsNeedRemove.Add(workflowDataViewModel);
                                }
                            }
                        }

                        foreach (var workflowDataViewModel in workflowsNeedRemove)
                        {
                            this.Remove(workflowDataViewModel);
                        }
                    }

                    // wDc is the itemToProcess passed in as task state.
                    Remove((WorkflowDataViewModel)wDc);
                    UpdateBillingNotifications();
                }

                return true;
            }, itemToProcess, taskScheduler: _applicationContext.UiScheduler);
        }

        private void AddItem(WorkflowItemToProcess itemToProcess)
        {
            // Runs synchronously on the worker thread, for example the patient data-contract fetch
            // for a Patient workflow.
            if (itemToProcess.IntermediateAction != null)
            {
                itemToProcess.IntermediateAction();
            }

            // The row is created and inserted on the UI scheduler. IntermediateAction has already
            // run on the worker thread. The insert is awaited, so a Remove queued meanwhile finds
            // the row instead of being dropped.
            TaskManager.StartNewWithNoContext(wDc =>
            {
                InternalAddWorkflow((IWorkflowDataContext)wDc);
                return true;
            }, itemToProcess.WorkflowDataContext, taskScheduler: _applicationContext.UiScheduler).Wait();
        }

        private void VerifyAnUpdateCultureInfo()
        {
            // The worker thread's cultures are reset to the process defaults on each pass; a null
            // default leaves that culture unchanged.
            if (CultureInfo.DefaultThreadCurrentUICulture != null &&
                CultureInfo.CurrentUICulture != CultureInfo.DefaultThreadCurrentUICulture)
            {
                CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture;
            }

            if (CultureInfo.DefaultThreadCurrentCulture != null &&
                CultureInfo.CurrentCulture != CultureInfo.DefaultThreadCurrentCulture)
            {
                CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture;
            }
        }

        /// <summary>
        /// One pass: waits for a signal or 100 ms, then drains the queue, taking each id's merged
        /// item out of the dictionary. A dequeued id with no dictionary entry leaves itemToProcess
        /// null and ends the pass.
        /// </summary>
        private void ProcessWorkflowData()
        {
            WorkflowItemToProcess itemToProcess = null;

            _processEvent.WaitOne(_minimumWaiting);

            VerifyAnUpdateCultureInfo();

            if (_workflowDataContextQueue.TryDequeue(out var workflowMasterUniqueId))
            {
                _workflowItemToProcess.TryRemove(workflowMasterUniqueId, out itemToProcess);
            }

            while (itemToProcess != null)
            {
                switch (itemToProcess.ProcessType)
                {
                    case WorkflowItemToProcess.ActionToProcess.Add:
                        {
                            lock (WorkflowListLock)
                            {
                                var currentWorkflowDataViewModel = FindWorkflow(itemToProcess.WorkflowDataContext.InstanceId);
                                if (currentWorkflowDataViewModel != null)
                                {
                                    // An Add for a row that already exists returns from the whole
                                    // pass, not just this item; ids still queued wait for a later
                                    // pass.
                                    return;
                                }
                            }

                            // AddItem blocks until the UI insert completes, so later items in this
                            // pass can find the new row.
                            AddItem(itemToProcess);
                            break;
                        }
                    case WorkflowItemToProcess.ActionToProcess.Remove:
                        {
                            WorkflowDataViewModel currentWorkflowDataViewModel;
                            lock (WorkflowListLock)
                            {
                                currentWorkflowDataViewModel = FindWorkflow(itemToProcess.WorkflowInstanceId);
                            }

                            // A Remove with no matching row also ends the pass. This includes a
                            // Remove that replaced an Add whose row was never inserted.
                            if (currentWorkflowDataViewModel == null)
                            {
                                return;
                            }

                            // RemoveItem is not awaited, so the row may still be in the list when
                            // the next item is checked.
                            RemoveItem(currentWorkflowDataViewModel);

                            break;
                        }
                }

                // Reset so that an empty queue or a failed TryRemove ends the loop.
                itemToProcess = null;

                if (_workflowDataContextQueue.TryDequeue(out workflowMasterUniqueId))
                {
                    _workflowItemToProcess.TryRemove(workflowMasterUniqueId, out itemToProcess);
                }
            }
        }

        private void InternalAddWorkflow(IWorkflowDataContext workflowDataContext)
        {
            lock (WorkflowListLock)
            {
                // Prefers the controller's current context for this id and falls back to the
                // incoming one. The override makes the container inject that context into the new
                // view model.
                var dependency = new DependencyOverride<IWorkflowDataContext>(_workflowClientController.FindWorkflowByKey((KeyIdentifier)workflowDataContext.InstanceId) ?? workflowDataContext);
                var workflowDataViewModel = _container.Resolve<WorkflowDataViewModel>(dependency);

                // These delegates let each row look up its master and child rows in this
                // collection; each one takes the lock.
                workflowDataViewModel.GetMasterWorkflowPatient = GetMasterWorkflowPatient;
                workflowDataViewModel.GetMasterWorkflowPatientGroup = GetMasterWorkflowPatientGroup;
                workflowDataViewModel.GetMasterWorkflowGroup = GetMasterWorkflowGroup;
                workflowDataViewModel.GetChildWorkflowList = GetChildWorkflowList;


                //Take alerts that are waiting for a workflow
                if (_milestoneWorkflowNotFoundList.ContainsKey(workflowDataContext.InstanceId))
                {
                    // Milestones that OnMilestoneUpdated buffered before this row existed are
                    // applied now, then the buffer entry is dropped.
                    foreach (var milestone in _milestoneWorkflowNotFoundList[workflowDataContext.InstanceId])
                    {
                        workflowDataViewModel.UpdateMilestone(new MilestoneUpdate() { Milestone = milestone });
                    }

                    _milestoneWorkflowNotFoundList.TryRemove(workflowDataContext.InstanceId, out _);
                }

                Add(workflowDataViewModel);

                // Update nootifications indicators
                if (workflowDataContext.Notifications != null && workflowDataContext.Notifications.Count > 0)
                {
                    workflowDataViewModel.UpdateNotifications(workflowDataContext);
                }

                // If the inserted row is the application's active workflow, it becomes the
                // selection.
                if (_applicationContext.ActiveWorkflowContext != null &&
                    _applicationContext.ActiveWorkflowContext.InstanceId == workflowDataViewModel.WorkflowInstanceId)
                {
                    SelectedWorkflow = workflowDataViewModel;
                }

                UpdateBillingNotifications();
            }
        }

        /// <summary>
        /// Takes no lock itself; every caller here calls it while already holding WorkflowListLock.
        /// </summary>
        private void UpdateBillingNotifications()
        {
            foreach (var workflowDataViewModel in this)
            {
                workflowDataViewModel.UpdateBillingNotifications();
            }
        }

        /// <summary>
        /// Returns null for an empty id, when no row matches, or when the row's Consultation is not
        /// a WorkflowPatientViewModel.
        /// </summary>
        private WorkflowPatientViewModel GetMasterWorkflowPatient(Guid masterWorkflow)
        {
            lock (WorkflowListLock)
            {
                if (masterWorkflow == Guid.Empty)
                {
                    return null;
                }

                var wfViewModel = FindWorkflow(masterWorkflow);
                return wfViewModel?.Consultation as WorkflowPatientViewModel;
            }
        }

        /// <summary>
        /// Same lookup as GetMasterWorkflowPatient, returning null unless Consultation is a
        /// WorkflowGroupViewModel.
        /// </summary>
        private WorkflowGroupViewModel GetMasterWorkflowPatientGroup(Guid masterWorkflow)
        {
            lock (WorkflowListLock)
            {
                if (masterWorkflow == Guid.Empty)
                {
                    return null;
                }

                var wfViewModel = FindWorkflow(masterWorkflow);
                return wfViewModel?.Consultation as WorkflowGroupViewModel;
            }
        }

        /// <summary>
        /// Same lookup, returning null unless Consultation is a WorkflowGroupTransactionViewModel.
        /// </summary>
        private WorkflowGroupTransactionViewModel GetMasterWorkflowGroup(Guid masterWorkflow)
        {
            lock (WorkflowListLock)
            {
                if (masterWorkflow == Guid.Empty)
                {
                    return null;
                }
                var wfViewModel = FindWorkflow(masterWorkflow);
                return wfViewModel?.Consultation as WorkflowGroupTransactionViewModel;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, for an empty id; otherwise returns the rows whose
        /// Consultation.UniqueId equals the given id.
        /// </summary>
        private List<WorkflowDataViewModel> GetChildWorkflowList(Guid masterWorkflow)
        {
            lock (WorkflowListLock)
            {
                if (masterWorkflow == Guid.Empty)
                {
                    return null;
                }

                return this.Where(s => s.Consultation != null && s.Consultation.UniqueId == masterWorkflow).ToList();
            }
        }

        /// <summary>
        /// If the active workflow's row is not in the list yet, the selection is left as it is, and
        /// InternalAddWorkflow selects the row when it is inserted.
        /// </summary>
        private void OnActiveWorkflowContextChanged(object sender, EventArgs e)
        {
            if (_applicationContext.ActiveWorkflowContext != null)
            {
                var workflow = FindWorkflow(_applicationContext.ActiveWorkflowContext.InstanceId);
                if (workflow != null && workflow != SelectedWorkflow)
                {
                    SelectedWorkflow = workflow;
                }
            }
            else
            {
                SelectedWorkflow = null;
            }
        }

        #region Implementation of IDashboardEventProvider

        public bool Subscribed { get; set; }

        /// <summary>
        /// Flag combination telling the controller which pushed events this provider receives.
        /// </summary>
        SubscriptionType
            IDashboardEventProvider.SubscriptionType => SubscriptionType.MilestoneUpdate | SubscriptionType.CollectionItemUpdate |
                                                        SubscriptionType.WorkflowCreate |
                                                        SubscriptionType.WorkflowDelete | SubscriptionType.WorkflowRefresh |
                                                        SubscriptionType.WorkflowRefreshNotifications;
        void IDashboardEventProvider.OnWorkflowItemCollectionUpdated(object sender,
            List<IWorkflowDataContext> workflowDataContexts)
        {
            UpdateWorkflowViewModelList(workflowDataContexts);
        }

        /// <summary>
        /// Full reload: clears the list on the UI scheduler and waits, then starts one task per
        /// top-level context. Example: contexts M1, S1 (master M1) and M2 give two tasks, {M1, S1}
        /// and {M2}. The tasks run independently, so the order across masters is not fixed.
        /// </summary>
        internal void UpdateWorkflowViewModelList(List<IWorkflowDataContext> workflowDataContexts)
        {
            if (workflowDataContexts == null)
            {
                return;
            }

            //Take all items of MasterUniqueId = Guid.Empty
            // The clear is awaited, so the adds below are not checked against the old rows. It
            // takes WorkflowListLock, so the worker never enumerates the list while it is cleared.
            TaskManager.StartNewWithNoContext(() =>
            {
                lock (WorkflowListLock)
                {
                    Clear();
                }
            }, taskScheduler: _applicationContext.UiScheduler).Wait();

            // Only contexts with an empty MasterUniqueId start a group. A context whose master is
            // not top-level in this list is never added.
            foreach (var datacontext in workflowDataContexts.Where(wdc => wdc.MasterUniqueId == Guid.Empty).ToList())
            {
                var masterAndSlavesDataContext = new MasterWorkflowDataContextContainer
                {
                    MasterDataContext = datacontext,
                    SlavesDatacontext = workflowDataContexts.Where(wdc => wdc.MasterUniqueId == datacontext.InstanceId)
                        .ToList()
                };

                Action<Infrastructure.Common.Thread.TaskParameter<MasterWorkflowDataContextContainer>> action =
                    workflows => AddMasterWorkflow(workflows.Data);
                TaskManager.StartNew(action,
                    new Infrastructure.Common.Thread.TaskParameter<MasterWorkflowDataContextContainer>(masterAndSlavesDataContext));
            }
        }

        /// <summary>
        /// Queues the master before its slaves. A null master skips the whole group.
        /// </summary>
        private void AddMasterWorkflow(MasterWorkflowDataContextContainer masterAndSlavesDataContext)
        {
            var masterItem = masterAndSlavesDataContext.MasterDataContext;
            if (masterItem == null)
            {
                return;
            }

            // AddWorkflow only queues; the worker inserts the rows later.
            AddWorkflow(masterItem);

            foreach (var slaveItem in masterAndSlavesDataContext.SlavesDatacontext)
            {
                AddWorkflow(slaveItem);
            }
        }

        void IDashboardEventProvider.OnMilestoneUpdated(object sender, MilestoneUpdateArgument milestoneUpdateArgument)
        {
            // Runs on the UI thread. If the row is missing, the milestone is buffered per instance
            // id and forwarded to the controller; otherwise it is applied to the row.
            _dispatcher.RunInUiThread(() =>
            {
                var workflow = FindWorkflow(milestoneUpdateArgument.MilestoneUpdate.InstanceId);
                if (workflow == null)
                {
                    if (_milestoneWorkflowNotFoundList.ContainsKey(milestoneUpdateArgument.MilestoneUpdate.InstanceId))
                    {
                        var currentMilestones = _milestoneWorkflowNotFoundList[milestoneUpdateArgument.MilestoneUpdate.InstanceId].ToList();
                        var currentMilestone =
                            currentMilestones.FirstOrDefault(i => i.Name.Equals(milestoneUpdateArgument.MilestoneUpdate.Milestone.Name, StringComparison.InvariantCultureIgnoreCase));
                        if (currentMilestone != null)
                        {
                            // A buffered milestone with the same name (case-insensitive) has its
                            // State overwritten in place; otherwise the new one is appended and
                            // the stored array is replaced.
                            currentMilestone.State = milestoneUpdateArgument.MilestoneUpdate.Milestone.State;
                        }
                        else
                        {
                            currentMilestones.Add(milestoneUpdateArgument.MilestoneUpdate.Milestone);
                        }

                        _milestoneWorkflowNotFoundList[milestoneUpdateArgument.MilestoneUpdate.InstanceId] = currentMilestones.ToArray();
                    }
                    else
                    {
                        var currentMilestones = new List<Milestone>();
                        currentMilestones.Add(milestoneUpdateArgument.MilestoneUpdate.Milestone);

                        _milestoneWorkflowNotFoundList.AddOrUpdate(
                            milestoneUpdateArgument.MilestoneUpdate.InstanceId,
                            currentMilestones.ToArray(), 
                            (a, b) =>
                        {
                            return currentMilestones.ToArray();
                        });
                    }

                    // Forwarded only when no row exists yet.
                    WorkflowClientController.UpdateMilestone(milestoneUpdateArgument);
                    return;
                }

                workflow.UpdateMilestone(milestoneUpdateArgument.MilestoneUpdate);
            });
        }

        void IDashboardEventProvider.OnWorkflowCreated(object sender, WorkflowCreateEventArgs e)
        {
            // Queued from the UI thread here, whereas UpdateWorkflowViewModelList calls
            // AddWorkflow from the tasks it starts.
            _dispatcher.RunInUiThread(() => { AddWorkflow(e.DataContext); });
        }

        void IDashboardEventProvider.OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService)
        {
        }

        void IDashboardEventProvider.OnWorkflowDeleted(object sender, WorkflowDeleteEventArgs e)
        {
            // Both the selection clear and the enqueue run on the UI thread.
            _dispatcher.RunInUiThread(() => { RemoveWorkflow(e.WorkflowInstanceId); });
        }
        void IDashboardEventProvider.OnWorkflowRefresh(object sender, WorkflowRefreshEventArgs e)
        {
            // UpdateWorkflow ignores contexts whose row is not in the list.
            _dispatcher.RunInUiThread(() => { UpdateWorkflow(e.DataContext); });
        }

        void IDashboardEventProvider.OnWorkflowRefreshNotifications(object sender, WorkflowRefreshEventArgs e)
        {
            _dispatcher.RunInUiThread(() => { UpdateWorkflowNotifications(e.DataContext); });
        }

        #endregion

        /// <summary>
        /// A public delegate field rather than an event, so any holder can replace or invoke it.
        /// </summary>
        public EventHandler SelectedWorkflowChanged;

        #region Fields

        /// <summary>
        /// Pending unit of work for one instance id, stored in _workflowItemToProcess until the
        /// worker takes it.
        /// </summary>
        internal class WorkflowItemToProcess
        {
            public enum ActionToProcess
            {
                Add = 0,
                Remove = 1,
            }
        
            internal WorkflowItemToProcess(IWorkflowDataContext workflowDataContext, ActionToProcess processType,  
                Action intermediateAction = null)
            {
                WorkflowDataContext = workflowDataContext;
                WorkflowInstanceId = workflowDataContext.InstanceId;
                IntermediateAction = intermediateAction;
                ProcessType = processType;
            }

            /// <summary>
            /// Used for removals. WorkflowDataContext stays null unless EnqueueProcessItem copies
            /// in the context of a pending Add.
            /// </summary>
            internal WorkflowItemToProcess(Guid workflowInstanceId, ActionToProcess processType,
                Action intermediateAction = null)
            {
                WorkflowInstanceId = workflowInstanceId;
                IntermediateAction = intermediateAction;
                ProcessType = processType;
            }

            public Guid WorkflowInstanceId { get; private set; }

            /// <summary>
            /// Settable so that the merge in EnqueueProcessItem can carry an Add's context over to
            /// a Remove.
            /// </summary>
            public IWorkflowDataContext WorkflowDataContext { get; set; }

            public ActionToProcess ProcessType { get; private set; } 
            public Action IntermediateAction { get; private set; }
        }
        
        /// <summary>
        /// One top-level context plus the contexts that name it as their master.
        /// </summary>
        private class MasterWorkflowDataContextContainer
        {
            public IWorkflowDataContext MasterDataContext { get; set; }
            public List<IWorkflowDataContext> SlavesDatacontext { get; set; }
        }

        /// <summary>
        /// FIFO of ids. It holds one entry per pending dictionary key, because an id is enqueued
        /// only when its key is newly added.
        /// </summary>
        private readonly ConcurrentQueue<Guid> _workflowDataContextQueue;
        private readonly ConcurrentDictionary<Guid, WorkflowItemToProcess> _workflowItemToProcess;
        private readonly TimeSpan _minimumWaiting;
        private readonly Infrastructure.Common.Thread.BackgroundThread _workflowBackgroundAddWorker;
        /// <summary>
        /// Auto-reset, so each Set releases a single wait in ProcessWorkflowData.
        /// </summary>
        private readonly AutoResetEvent _processEvent = new AutoResetEvent(false);
        /// <summary>
        /// Static, so it is shared by every instance of this collection; keyed by workflow instance
        /// id.
        /// </summary>
        private static ConcurrentDictionary<Guid, Milestone[]> _milestoneWorkflowNotFoundList = new ConcurrentDictionary<Guid, Milestone[]>();

        #endregion
    }
}
