/*
 * Presents one workflow instance to the UI. Update copies the state, type, owner, observers, lock
 * and closable flags, tag values and milestones from an IWorkflowDataContext, and that context's
 * InstanceId must match the one fixed at construction. UpdateNotifications rebuilds the
 * notification list from the same context and reuses view models by notification id. The
 * constructor runs both once, subscribes to patient image events and registers the instance with
 * the workflow client controller, which Dispose undoes. Consultation is either a patient, group or
 * transaction view model built here, or, for a workflow with a master id, one looked up through
 * the master lookup delegates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Infrastructure.Common;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Printing;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition;
using Pharmacy.Presentation.Composite.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using WorkflowDataViewModelResources = Pharmacy.Presentation.ViewModel.Resources.WorkflowDataViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Implements IComposite so the client controller can hold this instance after
    /// SubscribeComposite; Dispose releases that registration.
    /// </summary>
    public class WorkflowDataViewModel : WorkflowDataViewModelBase, IComposite, IDisposable
    {
        /// <summary>
        /// Holds the context last accepted by Update; commands, Consultation, IsNodeDown,
        /// DisplayName and notification handling all read from it.
        /// </summary>
        private IWorkflowDataContext _workflowItem;
        private readonly IModuleWorkflowProxy _moduleWorkflowProxy;
        private readonly IWorkflowMessageManager _workflowMessageManager;
        /// <summary>
        /// Lazy wrappers defer calling the factories until first use, and each factory runs at most
        /// once for this view model.
        /// </summary>
        private readonly Lazy<IWorkflowDefinitionResolver> _workflowDefinitionResolver;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<IApplicationLoggerController> _applicationLoggerControllerFactory;
        /// <summary>
        /// These Func fields are never invoked here; they are passed as-is to the notification view
        /// models built in GetBaseNotificationViewModel.
        /// </summary>
        private readonly Func<IPrescriptionServiceController> _prescriptionServiceControllerFunc;
        private readonly Func<IDisInteractionService> _disInteractionService;
        private readonly Func<IInsuranceDataHandler> _insuranceDataHandler;

        /// <summary>
        /// Returns the context from the most recent Update; the constructor's checks guarantee it
        /// is set.
        /// </summary>
        public IWorkflowDataContext GetCurrentWorkflowContext()
        {
            return _workflowItem;
        }

        /// <summary>
        /// Lookup delegates set by the owner. When the workflow has a master id, Consultation asks
        /// them in the order patient, patient group, transaction group, so setting any of them
        /// raises a change for Consultation.
        /// </summary>
        private Func<Guid, WorkflowPatientViewModel> _getMasterWorkflowPatient;
        public Func<Guid, WorkflowPatientViewModel> GetMasterWorkflowPatient
        {
            get { return _getMasterWorkflowPatient; }
            set
            {
                _getMasterWorkflowPatient = value;
                RaisePropertyChanged(() => Consultation);
            }
        }

        private Func<Guid, WorkflowGroupViewModel> _getMasterWorkflowPatientGroup;
        public Func<Guid, WorkflowGroupViewModel> GetMasterWorkflowPatientGroup
        {
            get { return _getMasterWorkflowPatientGroup; }
            set
            {
                _getMasterWorkflowPatientGroup = value;
                RaisePropertyChanged(() => Consultation);
            }
        }

        private Func<Guid, WorkflowGroupTransactionViewModel> _getMasterWorkflowGroup;
        public Func<Guid, WorkflowGroupTransactionViewModel> GetMasterWorkflowGroup
        {
            get { return _getMasterWorkflowGroup; }
            set
            {
                _getMasterWorkflowGroup = value;
                RaisePropertyChanged(() => Consultation);
            }
        }

        /// <summary>
        /// Returns the child workflow view models of a master id; only UpdateBillingNotifications
        /// uses it, and it is skipped while null.
        /// </summary>
        public Func<Guid, List<WorkflowDataViewModel>> GetChildWorkflowList { get; internal set; }

        public event EventHandler Updated;

        /// <summary>
        /// Copies the handler to a local before the null check, so an unsubscribe between the check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnUpdated()
        {
            var updated = Updated;
            if (updated != null)
            {
                updated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Bound list shown in the view; UpdateNotifications clears and refills it in full on each
        /// call.
        /// </summary>
        private readonly ObservableCollection<NotificationBaseViewModel> _notifications = new ObservableCollection<NotificationBaseViewModel>();
        private readonly ObservableCollection<MilestoneDataViewModel> _milestones = new ObservableCollection<MilestoneDataViewModel>();
        /// <summary>
        /// Role ids allowed to see the unlock and remove-observers context menus; a user qualifies
        /// if any one of their roles is in this array.
        /// </summary>
        private readonly Guid[] _unlockedRoleAccess = { RolesUniqueIds.PharmacistAdministrator, RolesUniqueIds.StaffPharmacist, RolesUniqueIds.TechnicianAdministrator, RolesUniqueIds.StaffTechnician, RolesUniqueIds.SyrafenSuperUser, RolesUniqueIds.SyrafenSystemAdministrator };
        /// <summary>
        /// Caches the notification view models of the previous UpdateNotifications call by
        /// NotificationId, so a notification that arrives again keeps its view model and its state
        /// instead of being rebuilt.
        /// </summary>
        private readonly SortedDictionary<Guid, NotificationBaseViewModel> _sortedNotifications = new SortedDictionary<Guid, NotificationBaseViewModel>();

        public WorkflowDataViewModel(IWorkflowDataContext workflowItem,
            IModuleWorkflowProxy moduleWorkflowProxy,
            Func<IWorkflowDefinitionResolver> workflowDefinitionResolverFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            IWorkflowMessageManager workflowMessageManager,
            Func<IInsuranceDataHandler> insuranceDataHandler,
            Func<IDisInteractionService> disInteractionServiceFunc,
            Func<IPrescriptionServiceController> prescriptionServiceControllerFunc,
            Func<IApplicationLoggerController> applicationLoggerControllerFactory)
        {
            // Both checks run before any field is assigned, so a bad context never yields a partly
            // built view model.
            if (workflowItem == null)
            {
                throw new ArgumentNullException();
            }

            if (workflowItem.WorkflowType == WorkflowType.Unknown)
            {
                throw new InvalidOperationException("Creating WorkflowDataViewModel with invalid data.");
            }

            _insuranceDataHandler = insuranceDataHandler;
            _workflowDefinitionResolver = new Lazy<IWorkflowDefinitionResolver>(workflowDefinitionResolverFactory);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _prescriptionServiceControllerFunc = prescriptionServiceControllerFunc;
            _applicationLoggerControllerFactory = new Lazy<IApplicationLoggerController>(applicationLoggerControllerFactory);
            _moduleWorkflowProxy = moduleWorkflowProxy;
            // The remove command is enabled only while State is ERROR, through
            // IsRemoveButtonEnabled.
            _removeFaultedWorkflow = new DelegateCommand(DoRemoveFaultedWorkflow, IsRemoveButtonEnabled);
            // WorkflowInstanceId must be set before Update runs, because Update rejects any
            // context whose InstanceId differs from it.
            WorkflowInstanceId = workflowItem.InstanceId;
            _disInteractionService = disInteractionServiceFunc;
            _workflowMessageManager = workflowMessageManager;
            // Force close needs the stored closable flag, no lock and a state other than ERROR.
            // Each setter that changes one of these inputs calls RaiseCanExecuteChanged on this
            // command.
            _forceCloseCommand = new DelegateCommand(ForceCloseCommandExecute, () => _isClosable && !IsLocked && !IsRemoveButtonEnabled());
            _unlockCommand = new DelegateCommand(UnlockCommandExecute, () => IsLocked);
            _removeInactiveObservingUsersCommand = new DelegateCommand(RemoveInactiveObservingUsersCommandExecute, HasOtherObservingUsers);

            // Update must run before UpdateNotifications. Notification handling reads
            // _workflowItem.InstanceId and MasterUniqueId, and Update is what assigns
            // _workflowItem.
            Update(workflowItem);
            UpdateNotifications(workflowItem);

            EventManager.Subscribe<PatientImageUpdatedEvent>(OnPatientImageUpdated);

            // Reads the deletion mode from configuration when an application context exists, and
            // otherwise uses recall followed by prescription service deletion. DisplayName relies
            // on this value for the DeletePrescriptionService title.
            this.DispenseDeletionType = WorkflowClientController.GetApplicationContext() != null ? WorkflowClientController.GetApplicationContext().GetConfiguration<DispenseDeletionType>(ConfigurationProperty.DispenseDeletionType) : DispenseDeletionType.RecallWorkflowFollowedByPrescriptionServiceDeletion;
            // The controller registration stays in place until Dispose calls UnsubscribeComposite.
            WorkflowClientController.SubscribeComposite(this);
        }

        private DispenseDeletionType DispenseDeletionType { get; set; }

        /// <summary>
        /// Handles two independent cases of the same event. A non-empty FileGuid that matches the
        /// shown patient's picture id replaces the thumbnail, and Clear removes it. Both cases
        /// update the patient view model and the patient contract of the controller's current
        /// master workflow. Nothing happens unless Consultation is a patient view model with a
        /// picture id.
        /// </summary>
        private void OnPatientImageUpdated(PatientImageUpdatedEvent patientImageUpdatedEvent)
        {
            if (patientImageUpdatedEvent != null)
            {
                if (!patientImageUpdatedEvent.FileGuid.Equals(Guid.Empty))
                {

                    var patientViewModel = Consultation as WorkflowPatientViewModel;
                    if (patientViewModel != null && patientViewModel.PictureUniqueId != Guid.Empty)
                    {
                        if (patientViewModel.PictureUniqueId.Equals(patientImageUpdatedEvent.FileGuid))
                        {
                            // ThumbnailData must be a MemoryStream or the cast throws; ToArray
                            // copies the whole buffer regardless of the stream position.
                            var thumbnailBytes = ((MemoryStream)patientImageUpdatedEvent.ThumbnailData).ToArray();
                            patientViewModel.UpdatePatientPicture(thumbnailBytes);
                            // Writes the same bytes into the patient contract of
                            // CurrentMasterWorkflowDataContext, which is the controller's context
                            // and not necessarily _workflowItem.
                            var workflow = WorkflowClientController.CurrentMasterWorkflowDataContext.GetPatientDataContract();
                            workflow.DataContract.Picture.Thumbnail.Data = thumbnailBytes;
                        }
                    }
                }
            }
            // Clear is checked separately from FileGuid. An event with a matching FileGuid and
            // Clear both set first stores the thumbnail and then ends with no picture.
            if (patientImageUpdatedEvent != null)
            {
                if (patientImageUpdatedEvent.Clear)
                {
                    var patientViewModel = Consultation as WorkflowPatientViewModel;
                    if (patientViewModel != null && patientViewModel.PictureUniqueId != Guid.Empty)
                    {
                        patientViewModel.UpdatePatientPicture(null);
                        var workflow = WorkflowClientController.CurrentMasterWorkflowDataContext.GetPatientDataContract();
                        workflow.DataContract.Picture.Thumbnail.Data = null;
                    }
                }
            }
        }
        /// <summary>
        /// The resolver is created on first access; it supplies workflow names and milestone
        /// definitions.
        /// </summary>
        private IWorkflowDefinitionResolver WorkflowDefinitionResolver
        {
            get { return _workflowDefinitionResolver.Value; }
        }

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        private IApplicationLoggerController ApplicationLoggerController
        {
            get { return _applicationLoggerControllerFactory.Value; }
        }

        private bool _showNotificationPopup;
        public bool ShowNotificationPopup
        {
            get { return _showNotificationPopup; }
            set
            {
                if (_showNotificationPopup != value)
                {
                    _showNotificationPopup = value;
                    RaisePropertyChanged(() => ShowNotificationPopup);
                }
            }
        }

        private readonly DelegateCommand _forceCloseCommand;
        private readonly DelegateCommand _unlockCommand;
        private readonly DelegateCommand _removeInactiveObservingUsersCommand;
        private WorkflowConsultationViewModel _consultation;
        private MilestoneDataViewModel _currentMilestone;
        private bool _isClosable;
        private List<WorkflowOwner> _observingUsers;

        private string _currentWorkflowOwner;

        /// <summary>
        /// Equals on two lists compares references, so assigning a new list that holds the same
        /// users still raises both change events and refreshes the remove-observers command.
        /// </summary>
        public List<WorkflowOwner> ObservingUsers
        {
            get { return _observingUsers; }
            set
            {
                if (Equals(value, _observingUsers))
                {
                    return;
                }

                _observingUsers = value;
                RaisePropertyChanged(() => ObservingUsers);
                RaisePropertyChanged(() => CurrentUserIsObserver);
                _removeInactiveObservingUsersCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Checks only the current user's roles against _unlockedRoleAccess. Unlike
        /// IsLockedContextMenuVisible, it ignores the lock state and the owner.
        /// </summary>
        public bool IsInactiveObservingUsersContextMenuVisible
        {
            get { return UserContextManager.CurrentUserRoleAccesses.Any(role => _unlockedRoleAccess.Contains(role.RoleUniqueId)); }
        }

        /// <summary>
        /// A null observer list counts as no observers, so the result is false.
        /// </summary>
        public bool CurrentUserIsObserver
        {
            get
            {
                if (ObservingUsers == null)
                {
                    return false;
                }
                return ObservingUsers.Any(s => s.UniqueId.Equals(UserContext.UserUid));
            }
        }

        private Visibility _visibility;
        public Visibility NotificationVisibility
        {
            get { return _visibility; }
            private set
            {
                if (_visibility == value)
                {
                    return;
                }
                _visibility = value;
                RaisePropertyChanged(() => NotificationVisibility);
            }
        }

        /// <summary>
        /// A new command is created on each read; executing it opens the popup only when at least
        /// one notification exists.
        /// </summary>
        public ICommand NotificationMouseEnter
        {
            get
            {
                return new DelegateCommand(() => ShowNotificationPopup = Notifications.Count != 0);
            }
        }

        public ICommand NotificationMouseLeave
        {
            get
            {
                return new DelegateCommand(() => ShowNotificationPopup = false);
            }
        }

        public ICommand NotificationDoubleClicked
        {
            get
            {
                return new DelegateCommand<object>(o => { });
            }
        }

        private WorkflowType _workflowType;
        /// <summary>
        /// Resolved from the workflow definition of the current type on every read; DisplayName
        /// builds its resource key from this value.
        /// </summary>
        public string Name
        {
            get { return GetWorkflowName(WorkflowType); }
        }

        /// <summary>
        /// Name and DisplayName both derive from the type, so a change raises all three properties.
        /// </summary>
        public WorkflowType WorkflowType
        {
            get { return _workflowType; }
            private set
            {
                if (_workflowType != value)
                {
                    _workflowType = value;
                    RaisePropertyChanged(() => WorkflowType);
                    RaisePropertyChanged(() => Name);
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        private string _displayWorkingUser;
        public string DisplayWorkingUser
        {
            get { return _displayWorkingUser; }
            private set
            {
                if (_displayWorkingUser != value)
                {
                    _displayWorkingUser = value;
                    RaisePropertyChanged(() => DisplayWorkingUser);
                }
            }
        }

        /// <summary>
        /// Only patient consultations show a loading indicator, and it is on exactly when State is
        /// LOADING.
        /// </summary>
        private void UpdateLoading()
        {
            if (Consultation is WorkflowPatientViewModel)
            {
                (Consultation as WorkflowPatientViewModel).UpdateLoadingStatus(State == WorkflowState.LOADING);
            }
        }

        private WorkflowState _state;
        /// <summary>
        /// Many derived properties and both state-dependent commands read State. A change therefore
        /// raises all of them and refreshes the patient loading indicator; an unchanged value
        /// raises nothing.
        /// </summary>
        public WorkflowState State
        {
            get { return _state; }
            private set
            {
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged(() => State);
                    RaisePropertyChanged(() => DisplayState);
                    RaisePropertyChanged(() => NotificationToolTips);
                    RaisePropertyChanged(() => IsClosable);
                    RaisePropertyChanged(() => IsNotDismissable);
                    RaisePropertyChanged(() => WasNotDismissable);
                    RaisePropertyChanged(() => WorkflowCountForConsultationVisible);
                    RemoveFaultedWorkflow.RaiseCanExecuteChanged();
                    _forceCloseCommand.RaiseCanExecuteChanged();
                    UpdateLoading();
                }
            }
        }

        public ICommand ForceClose
        {
            get { return _forceCloseCommand; }
        }

        private readonly DelegateCommand _removeFaultedWorkflow;
        public DelegateCommand RemoveFaultedWorkflow
        {
            get { return _removeFaultedWorkflow; }
        }

        /// <summary>
        /// Kills the faulted instance, restarts the patient file search, and asks the controller to
        /// delete the instance by master id and instance id. The node-down message afterwards
        /// depends on the fault notification still held by _workflowItem.
        /// </summary>
        public void DoRemoveFaultedWorkflow()
        {
            _workflowItem.Kill();
            WorkflowClientController.StartSearchPatientFile(true);
            WorkflowClientController.ForceWorkflowDeleteOnKill(_workflowItem.MasterUniqueId, _workflowItem.InstanceId);

            if (IsNodeDown)
            {
                MessageBox.Show(WorkflowDataViewModelResources.NodeDownMessage, WorkflowDataViewModelResources.NodeDownTitle, MessageBoxButton.OK);
            }
        }

        public bool IsRemoveButtonEnabled()
        {
            return State == WorkflowState.ERROR;
        }

        /// <summary>
        /// True only in the ERROR state when the first fault-exception notification carries
        /// WorkflowServerUnavailable. Any other error code, no fault notification or no
        /// notification list gives false.
        /// </summary>
        public bool IsNodeDown
        {
            get
            {
                if (State == WorkflowState.ERROR)
                {
                    if (_workflowItem.Notifications != null)
                    {
                        var faultExceptionData = _workflowItem.Notifications.FirstOrDefault(n => n is FaultExceptionNotificationDataContract) as FaultExceptionNotificationDataContract;

                        if (faultExceptionData != null && faultExceptionData.Error.Type == eErrorCodes.WorkflowServerUnavailable)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        private bool _isLocked;

        private bool _closeButtonClicked;

        /// <summary>
        /// Sets _closeButtonClicked for the duration of Cancel. During that time IsClosable and
        /// WasNotDismissable read false and the command disables, and the flag is cleared once
        /// Cancel returns.
        /// </summary>
        private void ForceCloseCommandExecute()
        {
            // The lock on the command object serialises concurrent executions of force close on
            // the same view model.
            lock (_forceCloseCommand)
            {
                if (IsClosable)
                {
                    _closeButtonClicked = true;
                    _forceCloseCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged(() => IsClosable);
                    RaisePropertyChanged(() => IsNotDismissable);
                    RaisePropertyChanged(() => WasNotDismissable);

                    if (_workflowItem != null)
                    {
                        _workflowItem.Cancel();
                    }

                    _closeButtonClicked = false;
                }
            }
        }

        public ICommand UnlockCommand
        {
            get { return _unlockCommand; }
        }

        /// <summary>
        /// Kicks the current owner of the workflow and, for every type except SPLITTING, calls
        /// SetActiveWorkflow on this workflow with false. It then logs a trace that names both the
        /// kicked user and the current user.
        /// </summary>
        private void UnlockCommandExecute()
        {
            // The lock on the command object serialises concurrent unlock executions on this view
            // model.
            lock (_unlockCommand)
            {
                var ownershipWorkflowDataContext = _workflowItem as IOwnershipWorkflowDataContext;
                if (_workflowItem != null && ownershipWorkflowDataContext.Owner != null)
                {
                    WorkflowClientController.KickUser(ownershipWorkflowDataContext.Owner.UniqueId);

                    if (_workflowItem.WorkflowType != WorkflowType.SPLITTING)
                    {
                        WorkflowClientController.SetActiveWorkflow(_workflowItem, false);
                    }
                    ApplicationLoggerController.LogTrace(string.Format("UserId={0} is unlock by UserId={1}", ownershipWorkflowDataContext.Owner?.UniqueId, UserContext.UserUid), ErrorCode.WorkflowUnlock, UserContext);
                }
            }
        }

        public ICommand RemoveInactiveObservingUsersCommand
        {
            get { return _removeInactiveObservingUsersCommand; }
        }
        /// <summary>
        /// Kicks every observer other than the current user and logs one trace for each kicked
        /// user; the current user is never kicked.
        /// </summary>
        private void RemoveInactiveObservingUsersCommandExecute()
        {
            lock (_removeInactiveObservingUsersCommand)
            {
                foreach (var observer in ObservingUsers.Where(i => i.UniqueId != UserContext.UserUid).Select(u => u))
                {
                    WorkflowClientController.KickUser(observer.UniqueId);
                    ApplicationLoggerController.LogTrace(string.Format("Remove observing for UserId={0} by UserId={1}", observer.UniqueId, UserContext.UserUid), ErrorCode.WorkflowObservers, UserContext);
                }
            }

        }
        /// <summary>
        /// Enables the remove command only when someone other than the current user observes the
        /// workflow, and never while the list is null.
        /// </summary>
        private bool HasOtherObservingUsers()
        {
            return ObservingUsers != null && ObservingUsers.Any(i => i.UniqueId != UserContext.UserUid);
        }

        private bool _isSelected;
        /// <summary>
        /// Assignments are ignored while the workflow is locked, so a locked workflow keeps its
        /// previous selection.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (IsLocked)
                {
                    return;
                }
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
                RaisePropertyChanged(() => IsCloseEnabled);
            }
        }

        /// <summary>
        /// The three consult types (patient, patient group, transaction group) can be closed only
        /// while selected; every other type always can.
        /// </summary>
        public bool IsCloseEnabled { get { return IsSelected || (WorkflowType != WorkflowType.ConsultPatient && WorkflowType != WorkflowType.ConsultPatientGroup && WorkflowType != WorkflowType.ConsultTransactionGroup); } }

        /// <summary>
        /// Shown for a workflow that cannot be closed and is not loading.
        /// </summary>
        public bool WorkflowCountForConsultationVisible
        {
            get { return !_isClosable && State != WorkflowState.LOADING; }
        }

        /// <summary>
        /// The getter combines the stored flag with two passing conditions: not in ERROR and not in
        /// the middle of a force close. For example, a stored true with State ERROR gives false,
        /// and IsNotDismissable is then false too, so ERROR offers neither closing nor the
        /// not-dismissable marker.
        /// </summary>
        public bool IsClosable
        {
            get { return _isClosable && !IsRemoveButtonEnabled() && !_closeButtonClicked; }
            // The setter does not compare values. It raises every change and publishes
            // WorkflowIsClosableChangedEvent on each call, and UpdateClosableState calls it on
            // every Update.
            set
            {
                _isClosable = value;
                _forceCloseCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsClosable);
                RaisePropertyChanged(() => IsNotDismissable);
                RaisePropertyChanged(() => WasNotDismissable);
                RaisePropertyChanged(() => WorkflowCountForConsultationVisible);
                EventManager.Publish(new WorkflowIsClosableChangedEvent { WorkflowItem = _workflowItem });
            }
        }

        private string _textMilestone;
        public string TextMilestone
        {
            get { return _textMilestone; }
            private set
            {
                if (value == _textMilestone)
                {
                    return;
                }
                _textMilestone = value;
                RaisePropertyChanged(() => TextMilestone);
            }
        }

        public bool IsNotDismissable
        {
            get { return !IsClosable && !IsRemoveButtonEnabled(); }
        }

        /// <summary>
        /// Reads false while a force close is running, and otherwise equals IsNotDismissable.
        /// During cancellation IsClosable is false, so IsNotDismissable alone would read true.
        /// </summary>
        public bool WasNotDismissable
        {
            get
            {
                if (_closeButtonClicked)
                {
                    return false;
                }

                return IsNotDismissable;
            }
        }

        /// <summary>
        /// Both the force close and unlock commands depend on the lock, so a change refreshes their
        /// enabled state.
        /// </summary>
        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                if (_isLocked == value)
                {
                    return;
                }
                _isLocked = value;
                RaisePropertyChanged(() => IsLocked);
                _forceCloseCommand.RaiseCanExecuteChanged();
                _unlockCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Needs a context that exposes ownership and has an owner, a locked workflow, and a
        /// current-user role found in _unlockedRoleAccess.
        /// </summary>
        public bool IsLockedContextMenuVisible
        {
            get
            {
                var ownershipWorkflowDataContext = _workflowItem as IOwnershipWorkflowDataContext;

                if (ownershipWorkflowDataContext == null || ownershipWorkflowDataContext.Owner == null)
                {
                    return false;
                }

                return IsLocked && UserContextManager.CurrentUserRoleAccesses.Any(role => _unlockedRoleAccess.Contains(role.RoleUniqueId));
            }
        }

        public string CurrentWorkflowOwner
        {
            get { return _currentWorkflowOwner; }
            set
            {
                if (_currentWorkflowOwner == value)
                {
                    return;
                }
                _currentWorkflowOwner = value;
                RaisePropertyChanged(() => CurrentWorkflowOwner);
            }
        }

        public ObservableCollection<NotificationBaseViewModel> Notifications { get { return _notifications; } }


        /// <summary>
        /// For a workflow with a master id and at least one lookup delegate, the value comes from
        /// the lookups, and the first non-null result wins. In that case the stored _consultation
        /// is ignored, even when every lookup returns null. In all other cases the stored value is
        /// returned.
        /// </summary>
        public WorkflowConsultationViewModel Consultation
        {
            get
            {
                if (_workflowItem.MasterUniqueId != Guid.Empty)
                {
                    if (GetMasterWorkflowPatient != null || GetMasterWorkflowPatientGroup != null || GetMasterWorkflowGroup != null)
                    {
                        WorkflowConsultationViewModel consultation = null;
                        if (GetMasterWorkflowPatient != null)
                            consultation = GetMasterWorkflowPatient(_workflowItem.MasterUniqueId);
                        if (consultation == null && GetMasterWorkflowPatientGroup != null)
                            consultation = GetMasterWorkflowPatientGroup(_workflowItem.MasterUniqueId);
                        if (consultation == null && GetMasterWorkflowGroup != null)
                            consultation = GetMasterWorkflowGroup(_workflowItem.MasterUniqueId);
                        return consultation;
                    }
                }
                return _consultation;
            }
            // Compares by reference, so only a different instance raises the change.
            private set
            {
                if (!ReferenceEquals(_consultation, value))
                {
                    _consultation = value;
                    RaisePropertyChanged(() => Consultation);
                }
            }
        }

        public MilestoneDataViewModel CurrentMilestone
        {
            get { return _currentMilestone; }
            private set
            {
                if (!ReferenceEquals(_currentMilestone, value))
                {
                    _currentMilestone = value;
                    RaisePropertyChanged(() => CurrentMilestone);
                }
            }
        }

        public ObservableCollection<MilestoneDataViewModel> Milestones { get { return _milestones; } }

        /// <summary>
        /// Closable needs the context to be closable and the observers to be absent, empty, or
        /// exactly one observer who is the active user. Example: two observers, one of them the
        /// active user, gives false. A context for another instance id is rejected.
        /// </summary>
        public void UpdateClosableState(IWorkflowDataContext workflowItem)
        {
            if (workflowItem == null)
            {
                throw new ArgumentNullException("workflowItem");
            }

            if (workflowItem.WorkflowType == WorkflowType.Unknown || workflowItem.InstanceId != WorkflowInstanceId)
            {
                throw new InvalidOperationException("Updating closable state for WorkflowDataViewModel with invalid data.");
            }

            var observableWorkflowDataContext = workflowItem as IObservableWorkflowDataContext;

            IsClosable = workflowItem.IsClosable &&
                (observableWorkflowDataContext == null ||
                observableWorkflowDataContext.Observers == null ||
                !observableWorkflowDataContext.Observers.Any() ||
                (observableWorkflowDataContext.Observers.Count == 1 &&
                ApplicationContext.ActiveUser != null &&
                observableWorkflowDataContext.Observers.First().UniqueId.Equals(ApplicationContext.ActiveUser.UserUid)));
        }

        public string GetWorkflowName(WorkflowType workflowType)
        {
            return WorkflowDefinitionResolver.Resolve(workflowType).WorkflowName;
        }

        /// <summary>
        /// Returns null when the context or its milestone list is null. Otherwise it builds a new
        /// list with one Milestone per definition, in definition order, and
        /// Milestone.AssignStatesToMilestonesDefinition fills in the states from the context's
        /// milestones.
        /// </summary>
        private List<Milestone> GetWorkflowMilestones(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null || workflowDataContext.Milestones == null)
            {
                return null;
            }

            // only gets the milestones that are going to be displayed on the workflow control in the view
            var milestoneDefinitions = WorkflowDefinitionResolver.Resolve(workflowDataContext.WorkflowType).Milestones;
            var milestones = milestoneDefinitions.Select(milestoneDefinition => new Milestone { Name = milestoneDefinition.Name }).ToList();
            Milestone.AssignStatesToMilestonesDefinition(milestones, workflowDataContext.Milestones);


            return milestones;
        }

        /// <summary>
        /// A notification seen in the previous call keeps its cached view model; a new one is built
        /// and given the batch overrides. Auto-managed notifications of the active workflow are
        /// dropped, the rest are sorted, and the cache is rebuilt from the survivors only. Ids that
        /// vanish or are dropped therefore lose their view model.
        /// </summary>
        public void UpdateNotifications(IWorkflowDataContext workflowDataContext)
        {
            var listOfNotifications = new List<NotificationBaseViewModel>();
            // A null Notifications list leaves the new list empty, so the cleared collection ends
            // up empty.
            if (workflowDataContext.Notifications != null)
            {
                foreach (var notification in workflowDataContext.GetSafeNotifications())
                {
                    NotificationBaseViewModel notificationViewModel;
                    if (!_sortedNotifications.TryGetValue(notification.NotificationId, out notificationViewModel))
                    {
                        notificationViewModel = GetBaseNotificationViewModel(notification, workflowDataContext);
                        OverrideGroupBatchNotification(notification, notificationViewModel, workflowDataContext);
                    }

                    // Guid.Empty stands for no active workflow and is compared against this
                    // workflow's instance id.
                    var activeWorkflowDataContextId = WorkflowClientController.GetApplicationContext().ActiveWorkflowContext != null
                        ? WorkflowClientController.GetApplicationContext().ActiveWorkflowContext.InstanceId
                        : Guid.Empty;

                    if (IsAutoManagedNotification(notificationViewModel, activeWorkflowDataContextId)) continue;
                    listOfNotifications.Add(notificationViewModel);
                }
            }

            // The collection is cleared and then refilled in sorted order, and the count-based
            // properties are raised only after the refill.
            Notifications.Clear();

            // Sorts by Rank ascending and then newest first. Example: items with rank 2, rank 1
            // older and rank 1 newer end up ordered rank 1 newer, rank 1 older, rank 2.
            Notifications.AddRange(
                listOfNotifications.OrderBy(o => o.Rank)
                                   .ThenByDescending(o => o.NotificationDate));

            RaisePropertyChanged(() => NotificationCount);
            RaisePropertyChanged(() => NotificationSectionVisibility);
            RaisePropertyChanged(() => HasNotifications);
            RaisePropertyChanged(() => MostSeverNotification);
            // The cache is rebuilt from the final list. Dictionary Add throws on a repeated key,
            // so two notifications that share one NotificationId in a single context make this
            // step throw.
            _sortedNotifications.Clear();
            foreach (var notificationViewModel in Notifications)
            {
                _sortedNotifications.Add(notificationViewModel.Notification.NotificationId, notificationViewModel);
            }

            // OnUpdated fires before the billing warning flags are recomputed.
            OnUpdated();
            UpdateBillingNotifications();
        }

        /// <summary>
        /// Sets the wait-for-all-workflows warning on each billing notification from the child
        /// workflows of this workflow's master id. Nothing changes while GetChildWorkflowList is
        /// null.
        /// </summary>
        public void UpdateBillingNotifications()
        {
            foreach (var notificationViewModel in Notifications)
            {
                var billingNotificationViewModel = notificationViewModel as BillingNotificationViewModel;

                if (billingNotificationViewModel != null && GetChildWorkflowList != null)
                {
                    billingNotificationViewModel.DisplayWarningWaitAllWorkflowForBilling = GetChildWorkflowList(_workflowItem.MasterUniqueId).IsDisplayWarningWaitAllWorkflowForBilling();
                }
            }
        }

        /// <summary>
        /// A notification is auto-managed only when it is named
        /// WaiveAndDiscountNotificationRequest, does not come from a batch refill or MM batch
        /// renewal, and carries a WaiveAndDiscountWorkflowMessage that is not yet DisplayedOnce.
        /// Every other case gives false.
        /// </summary>
        public bool IsAutoManagedNotification(WorkflowNotification notification)
        {

            //This notification is an exception with no notification name
            if (notification == null)
            {
                return false;
            }

            if (notification.NotificationName == "WaiveAndDiscountNotificationRequest")
            {
                if (notification.WorkflowType == WorkflowType.BatchRefill || notification.WorkflowType == WorkflowType.PrescriptionMMBatchRenewal)
                {
                    //need to show notification in batch renewal
                    return false;
                }

                // A missing payload, or one of another type, gives false.
                var data = notification.NotificationObject as WaiveAndDiscountWorkflowMessage;
                return data != null && data.DisplayedOnce == false;
            }
            return false;
        }

        /// <summary>
        /// Applies only while this workflow is the active one. Each match publishes a
        /// WaiveAndDiscountNotificationEvent and keeps the notification out of the list. Because
        /// dropped notifications are not cached, the event is published again on every
        /// UpdateNotifications call while the condition holds.
        /// </summary>
        private bool IsAutoManagedNotification(NotificationBaseViewModel notificationViewModel, Guid activeWorkflowDataContextId)
        {
            if ((activeWorkflowDataContextId == _workflowItem.InstanceId) && (IsAutoManagedNotification(notificationViewModel.Notification)))
            {
                EventManager.Publish(new WaiveAndDiscountNotificationEvent());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the view model of a notification from the type of its data contract; a notification
        /// of no known type is shown as a request for data.
        /// </summary>
        private NotificationBaseViewModel GetBaseNotificationViewModel(WorkflowNotification notification, IWorkflowDataContext workflowDataContext)
        {
            // Type patterns are tested from top to bottom, so if a contract type derived from one
            // listed earlier, the earlier case would take it.
            switch (notification)
            {
                case FaultExceptionNotificationDataContract fault:
                    return new FaultViewModel(fault, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowErrorNotificationDataContract error:
                    return new ErrorNotificationViewModel(error, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowValidationNotificationDataContract validation:
                    return new ValidationNotificationViewModel(validation, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowDURVigilanceAlertDataContract alert:
                    // The alert, billing and DIS cases also receive their service factories, which
                    // are passed on without being invoked.
                    return new AlertDURVigilanceViewModel(alert, _moduleWorkflowProxy, workflowDataContext, _prescriptionServiceControllerFunc);
                case WorkflowBillingNotificationDataContract billing:
                    return new BillingNotificationViewModel(billing, _moduleWorkflowProxy, workflowDataContext, _insuranceDataHandler);
                case WorkflowClaimNotificationDataContract claim:
                    return new ClaimNotificationViewModel(claim, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowCommunicationNotificationDataContract communication:
                    return new CommunicationNotificationViewModel(communication, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowCancelReasonNotificationDataContract cancelReason:
                    return new CancelReasonNotificationViewModel(cancelReason, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowReceiptNotificationDataContract receipt:
                    return new ReceiptNotificationViewModel(receipt, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowRequestAACPriceNotificationDataContract aacPrice:
                    return new RequestAACPriceNotificationViewModel(aacPrice, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowDisNotificationDataContract dis:
                    return new DisNotificationViewModel(dis, _moduleWorkflowProxy, workflowDataContext, _disInteractionService);
                case WorkflowDisSyncNotificationDataContract disSync:
                    return new DisSyncNotificationViewModel(disSync, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowDisBroadcastNotificationDataContract disBroadcast:
                    return new DisBroadcastNotificationViewModel(disBroadcast, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowERarNotificationDataContract eRar:
                    return new ERarNotificationViewModel(eRar, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowPharmacyLinkDocumentNotificationDataContract pharmacyLinkDocument:
                    return new PharmacyLinkDocumentNotificationViewModel(pharmacyLinkDocument, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowTorsaTroDocumentNotificationDataContract torsaTroDocument:
                    return new TorsaTroDocumentNotificationViewModel(torsaTroDocument, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowNotificationRxEntryValidationSignOffMissingDataContract rxEntrySignOff:
                    return new RxEntryValidationSignOffMissingViewModel(rxEntrySignOff, _moduleWorkflowProxy, workflowDataContext);
                case WorkflowNotificationContentContainerValidationSignOffMissingDataContract contentContainerSignOff:
                    return new ContentContainerValidationSignOffMissingViewModel(contentContainerSignOff, _moduleWorkflowProxy, workflowDataContext);
                default:
                    return new RequestDataNotificationViewModel(notification, _moduleWorkflowProxy, workflowDataContext, _workflowMessageManager);
            }
        }

        /// <summary>
        /// BatchRefill and MM batch renewal notifications are relabelled with the matching group
        /// workflow type. Unless their identifier is SameFour, they also take the completed count
        /// and the rx number from their tags and get a patient id. Error notifications only get a
        /// patient id, looked up from their identifier text.
        /// </summary>
        private void OverrideGroupBatchNotification(WorkflowNotification notification, NotificationBaseViewModel notificationViewModel, IWorkflowDataContext workflowDataContext)
        {
            if (notification != null)
            {
                string completedCount, stillInBatchCount, rxNumber, quantity, productName, strength, dosageForm, index;
#pragma warning disable 472
                // Writing RxNumber here changes this view model's own RxNumber as well, and a
                // later Update may overwrite it.
                if (notification.WorkflowType == WorkflowType.BatchRefill)
                {
                    if (notification.NotificationIdentifier != NotificationIdentifier.SameFour)
                    {
                        // Of the extracted values, only completedCount and rxNumber are kept.
                        if (WorkflowTypeExtensions.ForceExtractTagValue(false, notification.WorkflowTags, out completedCount, out stillInBatchCount, out rxNumber, out quantity, out productName, out strength, out dosageForm, out index))
                        {
                            notificationViewModel.TagValueOverride = completedCount;
                            RxNumber = rxNumber;
                            OverridePatientGroupNotificationBaseViewModelPatientUniqueId(notificationViewModel, workflowDataContext, RxNumber);
                        }
                    }
                    // The type override applies even for SameFour and when tag extraction fails.
                    notificationViewModel.WorkflowTypeOverride = WorkflowType.GroupBatchRefill;
                }
                else if (notification.WorkflowType == WorkflowType.PrescriptionMMBatchRenewal)
                {
                    if (notification.NotificationIdentifier != NotificationIdentifier.SameFour)
                    {
                        if (WorkflowTypeExtensions.ForceExtractTagValue(false, notification.WorkflowTags, out completedCount, out stillInBatchCount, out rxNumber, out quantity, out productName, out strength, out dosageForm, out index))
                        {
                            notificationViewModel.TagValueOverride = completedCount;
                            RxNumber = rxNumber;
                            Guid patientUniqueId;
                            // The patient id is read directly from the tag at the PatientUniqueId
                            // index, so the tag array must reach that index. An unparsable value
                            // leaves Guid.Empty.
                            Guid.TryParse(notification.WorkflowTags[WorkflowTagDefinition.PatientUniqueId.Index], out patientUniqueId);
                            notificationViewModel.PatientUniqueId = patientUniqueId;
                        }
                    }
                    notificationViewModel.WorkflowTypeOverride = WorkflowType.PrescriptionGroupMMRenewal;
                }
                else if (notification is WorkflowErrorNotificationDataContract)
                {
                    var workflowErrorNotification = notification as WorkflowErrorNotificationDataContract;
                    if (workflowErrorNotification != null && workflowErrorNotification.Identifier != null)
                    {
                        // The identifier's localised text serves as the rx number that is matched
                        // against the group selections.
                        OverridePatientGroupNotificationBaseViewModelPatientUniqueId(notificationViewModel, workflowDataContext, workflowErrorNotification.Identifier.LocalisedString);
                    }
                }
#pragma warning restore 472
            }
        }

        /// <summary>
        /// A patient id that is already set is left alone. Otherwise the method takes the key of
        /// the first selection whose RxNumber text equals rxNumber. When nothing matches,
        /// FirstOrDefault returns a default pair whose key is Guid.Empty. Nothing is set when the
        /// request data is missing.
        /// </summary>
        private static void OverridePatientGroupNotificationBaseViewModelPatientUniqueId(NotificationBaseViewModel notificationViewModel, IWorkflowDataContext workflowDataContext, string rxNumber)
        {
            if (workflowDataContext != null && notificationViewModel.PatientUniqueId == Guid.Empty)
            {
                var selectedrx = workflowDataContext.TryGetRequestData<WorkingWorkflowDataContract<PatientsRxsSelectionDataContract>>("Group.PatientsRxsSelectionDataContractRequest");
                if (selectedrx != null)
                {
                    var selectionKvp = selectedrx.DataContract.Selections.FirstOrDefault(kvp => kvp.Value.RxNumber.ToString() == rxNumber);
                    var patientGuid = selectionKvp.Key;
                    notificationViewModel.PatientUniqueId = patientGuid;
                }
            }
        }

        /// <summary>
        /// Updates the workflow data view model with the information coming from the 
        /// specified workflowItem. If the workflowItem correspond to this model, its content
        /// will be updated.
        /// </summary>
        /// <param name="workflowItem">The new workflow data.</param>
        /// <exception cref="System.ArgumentNullException">If the workflowItem parameter is null.</exception>
        /// <exception cref="System.InvalidOperationException">If the workflowType parameter is none or the instanceId corresponding to the workflowItem is different than this view model instanceId.</exception>
        public void Update(IWorkflowDataContext workflowItem)
        {
            // All checks run before any field changes, so a rejected context leaves the view model
            // exactly as it was.
            if (workflowItem == null)
            {
                throw new ArgumentNullException("workflowItem");
            }

            if (workflowItem.WorkflowType == WorkflowType.Unknown)
            {
                throw new InvalidOperationException("Updating WorkflowDataViewModel with invalid data.");
            }

            if (WorkflowInstanceId != workflowItem.InstanceId)
            {
                throw new InvalidOperationException("Updating WorkflowDataViewModel with invalid data.");
            }

            // _workflowItem is replaced first. The setters below raise changes for properties such
            // as DisplayName and Consultation, which read from it.
            _workflowItem = workflowItem;
            WorkflowType = workflowItem.WorkflowType;
            State = workflowItem.State;

            // A context that is not observable leaves ObservingUsers at its previous value.
            var observableWorkflowDataContext = workflowItem as IObservableWorkflowDataContext;
            if (observableWorkflowDataContext != null)
            {
                ObservingUsers = observableWorkflowDataContext.Observers;
            }
            IsLocked = ApplicationContext.IsWorkflowLocked(workflowItem);
            // UpdateClosableState repeats the validation and, through the IsClosable setter,
            // publishes the closable event on every Update.
            UpdateClosableState(workflowItem);

            // Without an owner, both the owner name and the working user are empty strings;
            // otherwise the working user is the first and last name joined by one space.
            var ownershipWorkflowDataContext = workflowItem as IOwnershipWorkflowDataContext;
            var workflowOwner = ownershipWorkflowDataContext != null ? ownershipWorkflowDataContext.Owner : null;
            CurrentWorkflowOwner = workflowOwner == null ? string.Empty : workflowOwner.Username;
            DisplayWorkingUser = workflowOwner == null ? string.Empty : string.Format("{0} {1}", workflowOwner.FirstName, workflowOwner.LastName);

            switch (workflowItem.WorkflowType)
            {
                case WorkflowType.ConsultPatient:
                {
                    var patientDataContract = workflowItem.GetPatientDataContract();

                    if (patientDataContract != null)
                    {
                        // Outside spying mode, a leftover spying picture is removed from the
                        // contract before the default picture is loaded. The contract object is
                        // modified in place.
                        if (patientDataContract.DataContract.Picture != null && !workflowItem.IsSpyingMode)
                        {
                            // need to remove the spying pciture.
                            if (patientDataContract.DataContract.Picture.Name == PatientPictureHandler.SpyingPictureName)
                            {
                                patientDataContract.DataContract.Picture = null;
                            }
                        }

                        if (workflowItem.IsSpyingMode)
                        {
                            PatientPictureHandler.LoadSpyingPicture(patientDataContract.DataContract);
                        }
                        else
                        {
                            PatientPictureHandler.LoadDefaultPicture(patientDataContract.DataContract);
                        }
                    }

                    object messageData;
                    // The return value is ignored. The attached data must be null or a boxed
                    // DateTime, since any other type makes the cast throw; null becomes a null
                    // DateTime?.
                    workflowItem.TryGetRequestData("ConsultWorkflow.AttachedData", out messageData);

                    var disLastUpdate = (DateTime?) messageData;

                    // if the wf is loading it will throw an exception because the request data does not exist, need to display empty.
                    if (patientDataContract == null)
                    {
                        // An empty patient contract whose UniqueId is the instance id is shown
                        // instead, with no update time.
                        var patient = new PatientDataContract { UniqueId = workflowItem.InstanceId };
                        CreateOrUpdateWorflowPatientViewModel(patient, null);
                    }
                    else
                    {
                        CreateOrUpdateWorflowPatientViewModel(patientDataContract, disLastUpdate);
                    }

                    // Called again because the State setter above may have run before this
                    // Consultation existed.
                    UpdateLoading();

                    break;
                }
                case WorkflowType.ConsultPatientGroup:
                {
                    // A null group contract clears Consultation.
                    var groupDataContract = workflowItem.GetGroupDataContract();
                    UpdateCallback(groupDataContract);
                    break;
                }
                case WorkflowType.ConsultTransactionGroup:
                    {
                        // A null or empty key gives a transaction group view model with
                        // Guid.Empty.
                        Consultation = new WorkflowGroupTransactionViewModel(!string.IsNullOrEmpty((string)workflowItem.Key)
                                                                                 ? (Guid) workflowItem.Key
                                                                                 : Guid.Empty);
                        break;
                    }
            }

            string completedCount = null, stillInBatchCount = null, rxNumber = null, quantity = null, productName = null, strength = null, dosageForm = null;
            var tags = workflowItem.Tags;
            // A NumberOfWorkflows corner-case exists for batchrenewal
            // in that it could receive empty tags
            // -- which causes it to not recognize the
            // tag markups -- and throw exceptions.
            // To work around these scenarios we check the WorkflowType
            // and the tags -- if the conditions are present we do not 
            // parse the tags.

#pragma warning disable 472
            if ((workflowItem.WorkflowType == WorkflowType.BatchRefill || workflowItem.WorkflowType == WorkflowType.PrescriptionMMBatchRenewal) &&
                tags != null && tags.Length == 6 && !tags.Any(string.IsNullOrEmpty))
            {
                // Batch contexts with exactly six non-empty tags show the completed count and the
                // still-in-batch count separated by a slash, so counts 3 and 5 show "3/5", with no
                // description.
                TagValue = string.Format("{0}/{1}",
                    tags[WorkflowTagDefinition.EmptyBatchCompletedCount.Index],
                    tags[WorkflowTagDefinition.EmptyBatchStillInBatchCount.Index]);
                TagDescription = string.Empty;
            }
            else
            {
                string index;
                // On a successful extraction, the completed and still-in-batch counts become the
                // value and the description, and the rx and medication fields are copied. These
                // fields are written only on success, so a failed extraction keeps their earlier
                // values.
                if (workflowItem.WorkflowType.ExtractTagValue(tags, out completedCount, out stillInBatchCount, out rxNumber, out quantity, out productName, out strength, out dosageForm, out index))
                {
                    TagValue = completedCount;
                    TagDescription = stillInBatchCount;
                    RxNumber = rxNumber;
                    DispensedQuantity = quantity;
                    ProductName = productName;
                    MedicationStrength = strength;
                    MedicationForm = dosageForm;
                }
                else if (workflowItem.WorkflowType == WorkflowType.GroupBatchRefill)
                {
                    // GroupBatchRefill without extractable tags shows neither value nor
                    // description; any other type falls back to the raw Tag.
                    TagValue = string.Empty;
                    TagDescription = string.Empty;
                }
                else
                {
                    TagValue = workflowItem.Tag;
                    TagDescription = string.Empty;
                }
            }
#pragma warning restore 472

            // Raised explicitly because DisplayName also reads the additional keys of
            // _workflowItem, which can change without a change of type.
            RaisePropertyChanged(() => DisplayName);

            // Lets each notification refresh its tag value after the tag fields above changed.
            Notifications.ForEach(i => i.RaiseTagValue());

            var milestones = GetWorkflowMilestones(workflowItem);
            if (milestones == null || milestones.Count == 0)
            {
                Milestones.Clear();
                TextMilestone = "";
                CurrentMilestone = null;
            }
            else
            {
                // Existing milestone view models are updated in place by position, extra
                // milestones are appended, and surplus ones are removed from the end, so bound
                // items survive. Example: 3 current and 5 new gives 3 updates and 2 adds; 5
                // current and 3 new gives 3 updates and 2 removals at index 3.
                int index = 0;
                while (index < milestones.Count && index < Milestones.Count)
                {
                    Milestones[index].Update(milestones[index]);
                    ++index;
                }

                while (index < milestones.Count)
                {
                    Milestones.Add(new MilestoneDataViewModel(milestones[index]));
                    ++index;
                }

                // RemoveAt at the same index shifts later items down, so the loop ends once the
                // count drops to index.
                while (index < Milestones.Count)
                {
                    Milestones.RemoveAt(index);
                }

                UpdateTextMilestone();
                // The last executing milestone is the current one. When one is already shown, that
                // instance is updated in place rather than replaced.
                var currentMilestone = milestones.LastOrDefault(m => m.State == MilestoneState.Executing);
                if (currentMilestone == null)
                {
                    CurrentMilestone = null;
                }
                else if (CurrentMilestone == null)
                {
                    CurrentMilestone = new MilestoneDataViewModel(currentMilestone);
                }
                else
                {
                    CurrentMilestone.Update(currentMilestone);
                }
            }
            OnUpdated();
        }

        /// <summary>
        /// Consultation may come from the master lookups, in which case the shared patient view
        /// model they return is the one that gets updated.
        /// </summary>
        private void CreateOrUpdateWorflowPatientViewModel(PatientDataContract patientDataContract, DateTime? disLastUpdate)
        {
            if (Consultation is WorkflowPatientViewModel)
            {
                ((WorkflowPatientViewModel) Consultation).Update(patientDataContract, disLastUpdate);
            }
            else
            {
                Consultation = new WorkflowPatientViewModel(patientDataContract, disLastUpdate);
            }
        }

        /// <summary>
        /// Encodes each milestone state as one character in list order: NotStarted, Executing and
        /// Completed give "012", and any other state gives X.
        /// </summary>
        private void UpdateTextMilestone()
        {
            string text = "";

            foreach (MilestoneDataViewModel milestone in Milestones)
            {
                switch (milestone.State)
                {
                    case MilestoneState.NotStarted:
                        text += "0";
                        break;
                    case MilestoneState.Executing:
                        text += "1";
                        break;
                    case MilestoneState.Completed:
                        text += "2";
                        break;
                    default:
                        text += "X";
                        break;
                }
            }

            TextMilestone = text;
        }

        /// <summary>
        /// A null group clears Consultation; otherwise a new group view model replaces the previous
        /// one.
        /// </summary>
        private void UpdateCallback(GroupDataContract group)
        {
            Consultation = group == null ? null : new WorkflowGroupViewModel(group);
        }

        /// <summary>
        /// The medication, product, quantity and rx fields are filled from the tags in Update, and
        /// each setter raises only on a real change.
        /// </summary>
        private string _medicationForm;
        public string MedicationForm
        {
            get { return _medicationForm; }
            set
            {
                if (value == _medicationForm)
                {
                    return;
                }
                _medicationForm = value;
                RaisePropertyChanged(() => MedicationForm);
            }
        }
        private string _medicationStrength;
        public string MedicationStrength
        {
            get { return _medicationStrength; }
            set
            {
                if (value == _medicationStrength)
                {
                    return;
                }
                _medicationStrength = value;
                RaisePropertyChanged(() => MedicationStrength);
            }
        }
        private string _productName;
        public string ProductName
        {
            get { return _productName; }
            set
            {
                if (value == _productName)
                {
                    return;
                }
                _productName = value;
                RaisePropertyChanged(() => ProductName);
            }
        }
        private string _dispensedQuantity;
        public string DispensedQuantity
        {
            get { return _dispensedQuantity; }
            set
            {
                if (value == _dispensedQuantity)
                {
                    return;
                }
                _dispensedQuantity = value;
                RaisePropertyChanged(() => DispensedQuantity);
            }
        }

        private string _rxNumber;
        public string RxNumber
        {
            get { return _rxNumber; }
            set
            {
                if (value == _rxNumber)
                {
                    return;
                }
                _rxNumber = value;
                RaisePropertyChanged(() => RxNumber);
            }
        }


        /// <summary>
        /// Looks up "WorkflowName_" plus Name in the active culture. DeletePrescriptionService in
        /// Cancel mode uses the cancel title instead, and BatchDeleteService with additional keys
        /// uses a title formatted with their count, so 4 keys fills in 4. A missing resource gives
        /// an English message that names the workflow.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(Name))
                {
                    return string.Empty;
                }

                // ResourceManager.GetString returns null for a missing key, which the empty check
                // below catches.
                var workflowResourceBase = WorkflowDataViewModelResources.ResourceManager.GetString("WorkflowName_" + Name, LanguageHelper.ConvertToCultureInfo(ApplicationContext.ActiveCultureName));
                if (WorkflowType == WorkflowType.DeletePrescriptionService &&
                   DispenseDeletionType == DispenseDeletionType.Cancel)
                {
                    workflowResourceBase = WorkflowDataViewModelResources.WorkflowName_PrescriptionCancelPrescriptionServiceService;
                }
                else if (WorkflowType == WorkflowType.BatchDeleteService && _workflowItem != null && _workflowItem.AdditionnalKeys != null &&
                    _workflowItem.AdditionnalKeys.Count > 0) // just to be sure
                {
                    workflowResourceBase = string.Format(WorkflowDataViewModelResources.WorkflowName_UpdateMultiplePrescriptionServiceCount, _workflowItem.AdditionnalKeys.Count);
                }

                if (string.IsNullOrEmpty(workflowResourceBase))
                {
                    // warning: non localizable string
                    workflowResourceBase = string.Format("Ressource referenced by the workflow '{0}' doesn't exist.", Name);
                }

                return workflowResourceBase;
            }
        }

        private string _tagValue;
        public string TagValue
        {
            get { return _tagValue; }
            private set
            {
                if (_tagValue != value)
                {
                    _tagValue = value;
                    RaisePropertyChanged(() => TagValue);
                }
            }
        }

        private string _tagDescription;
        public string TagDescription
        {
            get { return _tagDescription; }
            private set
            {
                if (_tagDescription != value)
                {
                    _tagDescription = value;
                    RaisePropertyChanged(() => TagDescription);
                }
            }
        }
        public bool HasMultiTag { get { return false; } }

        public string DisplayState
        {
            get
            {
                // No culture is passed, so the lookup of "State_" plus the enum name uses the
                // current UI culture, not the active culture that DisplayName uses.
                var workflowStateResourceBase = WorkflowDataViewModelResources.ResourceManager.GetString("State_" + State.ToString());

                if (string.IsNullOrEmpty(workflowStateResourceBase))
                {
                    // warning: non localizable string
                    workflowStateResourceBase = string.Format("Ressource referenced by the state '{0}' doesn't exist.", State);
                }

                return workflowStateResourceBase;
            }
        }

        public string NotificationCount
        {
            get
            {
                // Uses invariant digits and returns an empty string for zero, so no count is
                // shown.
                return Notifications.Count > 0 ? Notifications.Count.ToString(CultureInfo.InvariantCulture) : string.Empty;
            }
        }

        public Visibility NotificationSectionVisibility
        {
            get { return Notifications.Count > 0 ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool HasNotifications
        {
            get { return Notifications.Count > 0; }
        }

        public bool HasRequestNotifications
        {
            get { return Notifications.OfType<RequestDataNotificationViewModel>().Any(); }
        }

        /// <summary>
        /// The first item after the sort, which is the lowest Rank and, among equal ranks, the
        /// newest; null when the list is empty.
        /// </summary>
        public NotificationBaseViewModel MostSeverNotification
        {
            get { return Notifications.FirstOrDefault(); }
        }

        public string NotificationToolTips
        {
            // The State setter raises this property together with DisplayState.
            get { return DisplayState; }
        }

        /// <summary>
        /// Re-raises the resource-based texts so they are looked up again in the new language.
        /// </summary>
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => DisplayState);
        }

        /// <summary>
        /// Updates the milestone view model whose name matches case-insensitively under the
        /// invariant culture. An unknown name is ignored, but the milestone text code is rebuilt
        /// either way.
        /// </summary>
        public void UpdateMilestone(MilestoneUpdate milestoneUpdate)
        {
            var milestones = Milestones.Select(m => new Milestone { Name = m.Name, State = m.State }).ToList();
            var viewModel = Milestones.FirstOrDefault(i => i.Name.Equals(milestoneUpdate.Milestone.Name, StringComparison.InvariantCultureIgnoreCase));
            if (viewModel != null)
            {
                viewModel.Update(milestoneUpdate.Milestone);
            }
            UpdateTextMilestone();
        }

        /// <summary>
        /// Events for other instances are ignored; only State changes, with no full Update.
        /// </summary>
        public void OnRefreshState(object sender, WorkflowRefreshEventArgs e)
        {
            if (WorkflowInstanceId == e.DataContext.InstanceId)
            {
                State = e.DataContext.State;
            }
        }

        public void OnDataContextStatusChanged(object sender, WorkflowDataContextStatusChanged e)
        {

        }

        /// <summary>
        /// Removes this instance from the controller's composite subscriptions.
        /// </summary>
        public void Dispose()
        {
            WorkflowClientController.UnsubscribeComposite(this);
        }
    }
}
