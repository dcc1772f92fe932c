/*
 * Splits the workflows of a shared collection into observable lists: consultation-related
 * workflows, the subset tied to the active patient, patient group or group, and master workflows
 * with no consultation that the current user neither owns nor observes. CollectionChanged
 * notifications from the shared collection keep these lists in step. SelectedWorkflowChanged
 * notifications re-raise the dependent index properties and publish a selection event. User
 * connect, logout and application lock events clear the shared collection and the identifier map
 * under the collection's WorkflowListLock. Patient and group selection events rebuild the active
 * consultation list. Selection goes through a command that asks the collection for permission
 * before making a workflow active.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Log;
using Pharmacy.Presentation.Log;
using Pharmacy.Presentation.Log.OperationLogger.Custom;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Workflow.Event;

namespace Pharmacy.Presentation.Module.Workflow.ViewModels
{
    public class WorkflowListViewModel : BaseViewModel
    {
        /// <summary>
        /// Guarded by CanSelectWorkflow, so a null or locked item can never reach
        /// HandleSetSelectedWorkflowCommand through the command.
        /// </summary>
        public DelegateCommand<WorkflowDataViewModel> SetSelectedWorkflowCommand { get; set; }

        /// <summary>
        /// The single source of workflows and of the current selection; this view model keeps no
        /// selection of its own and only derives lists from this collection.
        /// </summary>
        private readonly WorkflowDataViewModelCollection                         _workflowDataViewModelCollection;
        /// <summary>
        /// Keyed by WorkflowInstanceId. TryAdd failing on a repeated id is what keeps a workflow
        /// from appearing twice in _consultationRelatedWorkflows. Removal takes the stored instance
        /// from here, so the exact object that was added is the one removed from the list.
        /// </summary>
        private readonly ConcurrentDictionary <Guid , WorkflowDataViewModel>     _consultationRelatedIdentifiers = new();
        /// <summary>
        /// Holds every workflow tracked in the identifier map, including non-master workflows that
        /// have no consultation.
        /// </summary>
        private readonly ObservableCollection <WorkflowDataViewModel>            _consultationRelatedWorkflows   = new();
        /// <summary>
        /// Master workflows without a consultation that the current user is neither owner nor
        /// observer of.
        /// </summary>
        private readonly ObservableCollection <WorkflowDataViewModel>            _otherWorkflows                 = new();
        /// <summary>
        /// Subset of the consultation-related workflows whose consultation matches the active
        /// patient, active patient group or active group.
        /// </summary>
        private readonly ObservableCollection<WorkflowDataViewModel>             _activeConsultationWorkflows    = new();


        /// <summary>
        /// Reads and writes pass straight through to the shared collection, whose
        /// SelectedWorkflowChanged event then drives this class's notifications.
        /// </summary>
        public WorkflowDataViewModel SelectedWorkflow
        {
            get => _workflowDataViewModelCollection.SelectedWorkflow;
            set => _workflowDataViewModelCollection.SelectedWorkflow = value;
        }

        /// <summary>
        /// Each handler is registered before WorkflowListInitializedEvent is published.
        /// SetSelectedWorkflowCommand is only assigned after that publish.
        /// </summary>
        public WorkflowListViewModel(WorkflowDataViewModelCollection workflowDataViewModelCollection)
        {
            _workflowDataViewModelCollection = workflowDataViewModelCollection;
            _workflowDataViewModelCollection.CollectionChanged += OnWorkflowDataViewModelCollectionChanged;

            _workflowDataViewModelCollection.SelectedWorkflowChanged +=
                       OnWorkflowDataViewModelSelectedWorkflowChanged;

            // The list starts hidden and only becomes visible when a
            // WorkflowListViewVisibilityEvent with Visible set arrives.
            WorkflowListVisibility = Visibility.Hidden;
            EventManager.Subscribe <CurrentWorkflowChangingEvent>(ReceiveCurrentWorkflowChangingEvent);
            EventManager.Subscribe <WorkflowListViewVisibilityEvent>(ReceiveWorkflowListViewVisibilityEvent);
            EventManager.Subscribe <UserConnectedEvent>(OnUserConnectedEvent);
            EventManager.Subscribe <UserLogoutEvent>(OnUserLogoutEvent);
            EventManager.Subscribe <ApplicationLockEvent>(OnApplicationLockEvent);
            EventManager.Subscribe <PatientSelectionChangedEvent>(ActivePatientChanged);
            // The refresh is marshalled onto the UI thread through the Dispatcher. Updating the
            // shared collection raises change notifications that end up modifying the
            // ObservableCollections held here.
            EventManager.Subscribe <WorkflowItemRefreshEvent>(obj =>
                                                              {
                                                                  DispatcherExtensions
                                                                      .LaunchInUiThread(Dispatcher, () => _workflowDataViewModelCollection.UpdateWorkflow(obj.WorkflowItem));
                                                              });

            EventManager.Subscribe<PatientGroupSelectedEvent>(ActivePatientGroupChanged);
            EventManager.Subscribe<GroupSelectedEvent>(ActiveGroupChanged);

            EventManager.Publish(new WorkflowListInitializedEvent());

            SetSelectedWorkflowCommand =
                new DelegateCommand<WorkflowDataViewModel>(HandleSetSelectedWorkflowCommand, CanSelectWorkflow);
        }

        /// <summary>
        ///     Verify if selection the given workflow is allowed. Prevents selecting a workflow in 
        ///     read only mode.
        ///     No logging for this behavior. It would only happened when a user tries to select workflow 
        ///     that is posted and obsolete. In such case, the follow code does not allow selection and
        ///     no log is produced.
        /// </summary>
        /// <param name="wf"></param>
        /// <returns></returns>
        private static bool CanSelectWorkflow(WorkflowDataViewModel wf)
        {
            // A workflow is selectable only when it exists and IsLocked is false; there is no
            // logging on refusal.
            return wf is not null && wf.IsLocked is false;
        }

        /// <summary>
        /// Patient, patient group and group selection changes all lead to the same full rebuild of
        /// the active consultation list.
        /// </summary>
        private void ActivePatientChanged(PatientSelectionChangedEvent obj)
        {
            ActiveConsultationChanged();
        }

        private void ActivePatientGroupChanged(PatientGroupSelectedEvent obj)
        {
            ActiveConsultationChanged();
        }

        private void ActiveGroupChanged(GroupSelectedEvent obj)
        {
            ActiveConsultationChanged();
        }

        /// <summary>
        /// Rebuilds _activeConsultationWorkflows from scratch while holding WorkflowListLock, using
        /// three independent passes over a snapshot of the consultation-related list. Each pass
        /// matches one consultation type by UniqueId. Every matched item has IsSelected set to true
        /// only if its instance id equals the active workflow context's, otherwise false. When
        /// nothing is active, the list is simply left empty.
        /// </summary>
        private void ActiveConsultationChanged()
        {
            lock (_workflowDataViewModelCollection.WorkflowListLock)
            {
                _activeConsultationWorkflows.Clear();

                if (ApplicationContext.ActivePatient is not null)
                {
                    var activePatientUniqueId = ApplicationContext.ActivePatient.UniqueId;

                    // Example: active patient id P, with consultation-related workflows A (patient
                    // P), B (patient Q) and C (patient group P). This pass adds only A, since C is
                    // not a WorkflowPatientViewModel; C can only be picked up by the patient group
                    // pass.
                    foreach (var wfp in 
                     ConsultationRelatedWorkflows.Where(s => s.Consultation is WorkflowPatientViewModel && s.Consultation.UniqueId == activePatientUniqueId).ToArray())
                    {
                        wfp.IsSelected = ApplicationContext.ActiveWorkflowContext is not null && ApplicationContext.ActiveWorkflowContext.InstanceId == wfp.WorkflowInstanceId;
                        _activeConsultationWorkflows.Add(wfp);
                    }
                }

                if(ApplicationContext.ActivePatientGroup is not null)
                {
                    var activePatientGroupUniqueId = ApplicationContext.ActivePatientGroup.UniqueId;

                    foreach (var wfp in
                    ConsultationRelatedWorkflows.Where(s => s.Consultation is WorkflowGroupViewModel && s.Consultation.UniqueId == activePatientGroupUniqueId).ToArray())
                    {
                        wfp.IsSelected = ApplicationContext.ActiveWorkflowContext is not null && ApplicationContext.ActiveWorkflowContext.InstanceId == wfp.WorkflowInstanceId;
                        _activeConsultationWorkflows.Add(wfp);
                    }
                }

                // ActiveGroup is nullable; the lambda below compares it using lifted equality, so
                // only a group transaction whose UniqueId equals the held value matches.
                if (ApplicationContext.ActiveGroup.HasValue)
                {
                    var activeGroupUniqueId = ApplicationContext.ActiveGroup;
                    foreach (var wfp in
                            ConsultationRelatedWorkflows.Where(s => s.Consultation is WorkflowGroupTransactionViewModel && s.Consultation.UniqueId == activeGroupUniqueId).ToArray())
                    {
                        wfp.IsSelected = ApplicationContext.ActiveWorkflowContext is not null && ApplicationContext.ActiveWorkflowContext.InstanceId == wfp.WorkflowInstanceId;
                        _activeConsultationWorkflows.Add(wfp);
                    }
                }
            }

            // Notifications are raised after the lock is released, so listeners reading the lists
            // don't run while the lock is held.
            RaisePropertyChanged(() => SelectedActiveConsultationWorkflowIndex);
            RaisePropertyChanged(() => SelectedOtherWorkflowIndex);
            RaisePropertyChanged(()=>this.ActiveOtherWorkflows);
        }


        /// <summary>
        ///     Command to notify the list of workflows that a workflow has been selected
        /// </summary>
        /// <param name="workflowToSelect"></param>
        private void HandleSetSelectedWorkflowCommand(WorkflowDataViewModel workflowToSelect)
        {
            if (workflowToSelect.Equals(SelectedWorkflow))
            {
                return;
            }

            //If a workflow lock is not currently held and it's not possible to acquire one, we can't switch workflow
            //We don't attempt to switch back to a selected workflow that was lost
            //since infrastructure either holds the workflow lock or the workflow is free
            if (!_workflowDataViewModelCollection.AllowSelection(workflowToSelect.GetCurrentWorkflowContext()))
            {
                // Undo the selection flag that the view set on the refused item, and restore it on
                // the still-selected workflow.
                workflowToSelect.IsSelected = false;

                if (SelectedWorkflow is not null)
                {
                    SelectedWorkflow.IsSelected = true;
                }
                return;
            }

            SelectedWorkflow = workflowToSelect;


            //If the selection is still the same one we're in the worktop workflow
            if (SelectedWorkflow == workflowToSelect)
            {
                var context = SelectedWorkflow.GetCurrentWorkflowContext();

                // The summary display metric starts only when the logger is enabled, a context
                // exists, the workflow is a prescription workflow, and its consultation is a
                // patient.
                if (DisplayRxSummaryMetricLogger.Enabled &&
                    context is not null                  &&
                    context.IsPrescriptionWorkflow()     &&
                    SelectedWorkflow.Consultation is WorkflowPatientViewModel)
                {
                    DisplayRxSummaryMetricLogger.StartDisplayRxSummary();
                }

                //This call will eventually produce notifications to all listeners of the workflow
                _workflowDataViewModelCollection.SetActiveWorkflow(context);
            }
        }


        /// <summary>
        /// Every property derived from the selection is re-raised, because the indices and
        /// ActiveOtherWorkflows are computed on read and have no backing state.
        /// </summary>
        private void OnWorkflowDataViewModelSelectedWorkflowChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => SelectedWorkflow);
            RaisePropertyChanged(() => SelectedActiveConsultationWorkflowIndex);
            RaisePropertyChanged(() => SelectedOtherWorkflowIndex);
            RaisePropertyChanged(() => ActiveOtherWorkflows);

            // We also publish an event to notify the rest of the application that the 
            // selection has changed
            EventManager.Publish(new WorkflowDataViewModelSelectedEvent
                                 {
                                     SelectedWorkflowDataViewModel = SelectedWorkflow
                                 });
        }

        /// <summary>
        /// Only the first entry of NewItems or OldItems is handled, so a notification carrying
        /// several items processes just index 0. Replace is routed to the update logic rather than
        /// to remove-and-add. Move changes no list and only re-raises the derived properties.
        /// </summary>
        private void OnWorkflowDataViewModelCollectionChanged(object                    sender,
                                                              NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Evaluates to null when NewItems is null or its first entry is not a
                    // WorkflowDataViewModel.
                    var addedWorkflow = (e.NewItems is not null ? e.NewItems[0] : null) as WorkflowDataViewModel;
                    AddWorkflowWorkflowList(addedWorkflow);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    var updatedWorkflow = (e.NewItems is not null ? e.NewItems[0] : null) as WorkflowDataViewModel;
                    UpdateWorkflowInOtherWorkflowList(updatedWorkflow);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    var removedWorkflow = (e.OldItems is not null ? e.OldItems[0] : null) as WorkflowDataViewModel;
                    RemoveWorkflowFromOtherWorkflowList(removedWorkflow);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    // The identifier map is not touched here; ResetWorkflowList clears it
                    // alongside the shared collection.
                    ConsultationRelatedWorkflows.Clear();
                    ActiveConsultationWorkflows.Clear();
                    OtherWorkflows.Clear();
                    break;
            }

            // Notify property changes
            if (e.Action == NotifyCollectionChangedAction.Add    ||
                e.Action == NotifyCollectionChangedAction.Remove ||
                e.Action == NotifyCollectionChangedAction.Move   ||
                e.Action == NotifyCollectionChangedAction.Reset)
            {
                RaisePropertyChanged(() => SelectedActiveConsultationWorkflowIndex);
                RaisePropertyChanged(() => SelectedOtherWorkflowIndex);
                RaisePropertyChanged(() => ActiveOtherWorkflows);
            }
        }

        /// <summary>
        /// Both the shared collection and the identifier map are cleared inside the same lock that
        /// ActiveConsultationChanged uses, so a rebuild can't interleave with the reset.
        /// </summary>
        private void ResetWorkflowList()
        {
            lock (_workflowDataViewModelCollection.WorkflowListLock)
            {
                _workflowDataViewModelCollection.Clear();
                _consultationRelatedIdentifiers.Clear();
            }
        }

        /// <summary>
        ///     Reset workflow list UI when user is connected.
        /// </summary>
        /// <param name="obj"></param>
        private void OnUserConnectedEvent(UserConnectedEvent obj)
        {
            ResetWorkflowList();
        }

        /// <summary>
        ///     Reset workflow list UI when user is logged out/disconnected.
        /// </summary>
        /// <param name="obj"></param>
        private void OnUserLogoutEvent(UserLogoutEvent obj)
        {
            ResetWorkflowList();
        }


        /// <summary>
        ///     Reset workflow list UI when infra lock the application (shared location lost)
        /// </summary>
        /// <param name="obj"></param>
        private void OnApplicationLockEvent(ApplicationLockEvent obj)
        {
            ResetWorkflowList();
        }

        #region Workflow Collection maintenance

        /// <summary>
        /// Routes a new workflow. A master workflow without a consultation is handed to the "other"
        /// logic, which claims it and stops here. Any other workflow is recorded in the identifier
        /// map, where a repeated instance id ends processing. It is then appended to the
        /// consultation-related list, and also to the active list when its consultation matches the
        /// active patient, patient group or group.
        /// </summary>
        private void AddWorkflowWorkflowList(WorkflowDataViewModel addedWorkflow)
        {
            // A non-master workflow with no consultation is not claimed by
            // AddToOtherWorkflowCollection and falls through to be tracked as consultation
            // related.
            if (addedWorkflow.Consultation is null)
            {
                //Can't add workflows unrelated to consultation if we're not the workflow owner
                if (AddToOtherWorkflowCollection(addedWorkflow))
                {
                    return;
                }
            }

            if (!_consultationRelatedIdentifiers.TryAdd(addedWorkflow.WorkflowInstanceId, addedWorkflow))
            {
                return;
            }

            _consultationRelatedWorkflows.Add(addedWorkflow);

            // Example: a workflow whose patient consultation has UniqueId P while the active
            // patient is P lands in both lists. With active patient Q it lands only in the
            // consultation-related list until ActiveConsultationChanged runs for patient P.
            if (addedWorkflow.Consultation is WorkflowPatientViewModel && 
                ApplicationContext.ActivePatient is not null && 
                ApplicationContext.ActivePatient.UniqueId == addedWorkflow.Consultation.UniqueId)
            {
                _activeConsultationWorkflows.Add(addedWorkflow);
            }
            else if (addedWorkflow.Consultation is WorkflowGroupViewModel && 
                     ApplicationContext.ActivePatientGroup is not null && 
                     ApplicationContext.ActivePatientGroup.UniqueId == addedWorkflow.Consultation.UniqueId)
            {
                _activeConsultationWorkflows.Add(addedWorkflow);
            }
            else if (addedWorkflow.Consultation is WorkflowGroupTransactionViewModel)
            {
                if (ApplicationContext.ActiveGroup.HasValue)
                {
                    if (ApplicationContext.ActiveGroup.Value == addedWorkflow.Consultation.UniqueId)
                    {
                        _activeConsultationWorkflows.Add(addedWorkflow);
                    }
                }
            }
        }

        /// <summary>
        /// Matches by WorkflowInstanceId rather than by reference, and removes only the first
        /// match; a missing workflow is ignored.
        /// </summary>
        private void RemoveToOtherWorkflowCollection(WorkflowDataViewModel workflowToRemove)
        {
            var workflow = _otherWorkflows.FirstOrDefault(w => w.WorkflowInstanceId ==
                                                               workflowToRemove.WorkflowInstanceId);
            if (workflow is not null)
            {
                _otherWorkflows.Remove(workflow);
            }
        }

        /// <summary>
        ///     Add the given <paramref name="addedWorkflow"/> to the other workflow collection if the 
        ///     workflow is not managed by the same user.
        /// </summary>
        private bool AddToOtherWorkflowCollection(WorkflowDataViewModel addedWorkflow)
        {
            if (addedWorkflow.Consultation is not null)
            {
                return false;
            }

            var workFlow = addedWorkflow.GetCurrentWorkflowContext();

            if (workFlow is not IMasterWorkflowDataContext)
            {
                return false;
            }

            if (!ApplicationContext.IsCurrentUserWorkflowOwnerOrObserver(workFlow))
            {
                _otherWorkflows.Add(addedWorkflow);
            }

            return true;
        }

        /// <summary>
        /// Without a consultation, the workflow is removed from the other list and also from the
        /// consultation-related list if the map holds it. With a consultation, an id unknown to the
        /// map means nothing was tracked and nothing more is done.
        /// </summary>
        private void RemoveWorkflowFromOtherWorkflowList(WorkflowDataViewModel removedWorkflow)
        {
            if (removedWorkflow.Consultation is null)
            {
                RemoveToOtherWorkflowCollection(removedWorkflow);

                // A non-master workflow with no consultation was tracked as consultation related.
                if (_consultationRelatedIdentifiers.TryRemove(removedWorkflow.WorkflowInstanceId, out var r))
                {
                    _consultationRelatedWorkflows.Remove(r);
                }
            }
            else
            {
                if (!_consultationRelatedIdentifiers.TryRemove(removedWorkflow.WorkflowInstanceId, out var v))
                {
                    return;
                }

                _consultationRelatedWorkflows.Remove(v);

                // These three consultation types are the only ones AddWorkflowWorkflowList places
                // in the active list; removal again matches on instance id.
                if (removedWorkflow.Consultation is WorkflowPatientViewModel || 
                    removedWorkflow.Consultation is WorkflowGroupViewModel ||
                    removedWorkflow.Consultation is WorkflowGroupTransactionViewModel)
                {
                    var workflow = _activeConsultationWorkflows.FirstOrDefault(w => w.WorkflowInstanceId ==
                                                                                    removedWorkflow.WorkflowInstanceId);
                    if (workflow is not null)
                    {
                        _activeConsultationWorkflows.Remove(workflow);
                    }
                }
            }
        }

        //We'll call this method when a workflow was already stored in our list. but updated to change its status
        private void UpdateWorkflowInOtherWorkflowList(WorkflowDataViewModel workflowUpdated)
        {
            var workflowWasUpdated = false;

            var workflowDataContext = workflowUpdated.GetCurrentWorkflowContext();

            if (ApplicationContext.ActiveWorkflowContext is not null && 
                ApplicationContext.ActiveWorkflowContext.InstanceId == workflowDataContext.InstanceId)
            {
                workflowWasUpdated                                          = true;
                // The active context is a separate object from the updated data context, so the
                // cancel capability has to be copied across for it to be seen.
                ApplicationContext.ActiveWorkflowContext.CanCancelWorkflow = workflowDataContext.CanCancelWorkflow;
            }

            //Only look at other workflows
            if (workflowDataContext is not IMasterWorkflowDataContext)
            {
                return;
            }

            if (ApplicationContext.IsCurrentUserWorkflowOwnerOrObserver(workflowDataContext))
            {
                //The workflow we currently manage was moved in a different queue
                RemoveToOtherWorkflowCollection(workflowUpdated);

                if (workflowWasUpdated)
                {
                    //If it was updated, it means it was put back in a state where we could own it
                    //we restore it
                    AddWorkflowWorkflowList(workflowUpdated);
                }
            }
            //Is this a workflow tied to a consultation
            else if (workflowUpdated.Consultation is not null)
            {
                //If we do not have this consultation in our list, it means we got the update but did 
                //not get the add, we take action accordingly.
                //such case can arise if the workflow initialized event is fired too late
                //(eg: consultation has ended)
                if(!_consultationRelatedIdentifiers.ContainsKey(workflowDataContext.InstanceId))
                {
                    AddWorkflowWorkflowList(workflowUpdated);
                }
            }
            //Lastly if this is not a workflow we own, im not an observer or owner, I don't care about consultation, then 
            //I only care of other workflows
            else if (_otherWorkflows.FirstOrDefault(item => item.WorkflowInstanceId ==
                                                            workflowDataContext.InstanceId) is null)
            {
                //Make sure it's in the other workflow list
                AddToOtherWorkflowCollection(workflowUpdated);
            }
        }
        #endregion

        #region SelectedWorkflow related methods
        /// <summary>
        /// True only when a workflow is selected and its state is Completed.
        /// </summary>
        public Boolean IsRemoveButtonEnabled()
        {
           return SelectedWorkflow is not null &&
                 SelectedWorkflow.State == WorkflowState.Completed;
        }
        #endregion


        #region WorkflowListView Visibility

        public Boolean IsWorkflowListExpanded { get; private set; }

        public Visibility WorkflowListVisibility { get; private set; }


        /// <summary>
        /// A null new workflow clears the selection. An instance id the collection can't find
        /// leaves the current selection unchanged.
        /// </summary>
        private void  ReceiveCurrentWorkflowChangingEvent(CurrentWorkflowChangingEvent currentWorkflowChangingEvent)
        {
            if(currentWorkflowChangingEvent.NewWorkflow is null)
            {
                SelectedWorkflow = null;
                return;
            }

            var workflowDataViewModel = _workflowDataViewModelCollection.FindWorkflow(currentWorkflowChangingEvent.NewWorkflow.InstanceId);

            if (workflowDataViewModel is not null)
            {
                SelectedWorkflow = workflowDataViewModel;
            }
        }

        private void ReceiveWorkflowListViewVisibilityEvent(WorkflowListViewVisibilityEvent workflowListViewVisibilityEvent)
        {
            ToggleWorkflowListVisibility(workflowListViewVisibilityEvent.Visible);
        }

        /// <summary>
        /// The two properties always move together: expanded means Visible, collapsed means Hidden
        /// (never Collapsed), and both are raised.
        /// </summary>
        private void ToggleWorkflowListVisibility(Boolean isVisible)
        {
            IsWorkflowListExpanded   = isVisible;
            WorkflowListVisibility   = IsWorkflowListExpanded
                                           ? Visibility.Visible
                                           : Visibility.Hidden;

            RaisePropertyChanged(() => IsWorkflowListExpanded);
            RaisePropertyChanged(() => WorkflowListVisibility);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Resolved through the service locator and Unity container on every read; nothing is
        /// cached.
        /// </summary>
        public Boolean IsWorkflowDebugModeEnabled
        {
            get
            {
                var configManager = ServiceLocator.Current
                                                  .GetInstance<IUnityContainer>()
                                                  .Resolve<IShellConfigurationManager>();

                return configManager.WorkflowDebugMode;
            }
        }

        public ObservableCollection<WorkflowDataViewModel> ConsultationRelatedWorkflows
        {
            get { return _consultationRelatedWorkflows; }
        }

        public ObservableCollection<WorkflowDataViewModel> OtherWorkflows
        {
            get { return _otherWorkflows; }
        }

        public ObservableCollection<WorkflowDataViewModel> ActiveConsultationWorkflows
        {
            get { return _activeConsultationWorkflows; }
        }

        /// <summary>
        /// A new list is built on every read. It holds the selected workflow only when that
        /// workflow has no consultation, and is empty otherwise or when nothing is selected.
        /// </summary>
        public List<WorkflowDataViewModel> ActiveOtherWorkflows
        {
            get
            {
                if (this.SelectedWorkflow == null || this.SelectedWorkflow.Consultation != null)
                {
                    return new List<WorkflowDataViewModel>();
                }
                return new List<WorkflowDataViewModel>() { this.SelectedWorkflow };
            }
        }



        /// <summary>
        /// Computed on read with IndexOf, which gives -1 when nothing is selected or the selection
        /// is not in the list.
        /// </summary>
        public Int32 SelectedActiveConsultationWorkflowIndex
        {
            get
            {
                return this.ActiveConsultationWorkflows.IndexOf(SelectedWorkflow);
            }
        }

        /// <summary>
        /// Same rule against the other list: -1 when the selected workflow is absent from it or is
        /// null.
        /// </summary>
        public Int32 SelectedOtherWorkflowIndex
        {
            get
            {
                return this.OtherWorkflows.IndexOf(SelectedWorkflow);
            }
        }
        #endregion
    }
}
