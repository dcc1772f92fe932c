/*
 * Sorts workflow notifications for group batches into six lists, one per workflow step, for a
 * dashboard with six collapsible groupings. The base dashboard calls RefreshCollections with added
 * and removed notifications, and each list keeps only what its filter accepts. Navigation requests
 * with specific parameter keys control the view model: they set which groupings are open, load the
 * patient details used to fill in patient names, and switch name filling on or off through the
 * Subscribed flag. When the user opens or closes a grouping, a GroupingOpenState event is
 * published with all six flags. When the state comes in through navigation, the flags are written
 * directly and no event is published.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Common;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using static Pharmacy.Presentation.Container.Event.Groups.GroupBatchDashboardViewModelEvent;

namespace Pharmacy.Presentation.ViewModel
{
    #region Group Notification Container
    /// <summary>
    /// Groups notifications by step. Each list has a computed Have* flag and an Is*GroupingOpen
    /// flag, and the patient cache is shared with UpdatePatientFullName.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<GroupBatchDashboardViewModel, IGroupBatchDashboardViewModel>))]
    public class GroupBatchDashboardViewModel : BaseDashboardViewModel,
        IGroupBatchDashboardViewModel
    {
        #region Fields
        /// <summary>
        /// These six fields hold the open state behind the Is*GroupingOpen properties.
        /// SetGroupingOpenState and OpenFirstGroupingContainingNotification write them directly, so
        /// those paths publish no GroupingOpenState event.
        /// </summary>
        private bool _isValidationGroupingOpen;
        private bool _isDurGroupingOpen;
        private bool _isCommunicationGroupingOpen;
        private bool _isBillingGroupingOpen;
        private bool _isSignOffGroupingOpen;
        private bool _isMiscGroupingOpen;
        /// <summary>
        /// Maps a patient's unique id to that patient's details. RefreshGroupPatientsCache replaces
        /// the whole dictionary instead of changing it in place.
        /// </summary>
        private Dictionary<Guid, GroupPatientDetailsDataContract> _groupPatientsCache = new Dictionary<Guid, GroupPatientDetailsDataContract>();
        #endregion

        #region Constructors
        public GroupBatchDashboardViewModel(WorkflowDataViewModelCollection workflowDataViewModelCollection)
            : base(workflowDataViewModelCollection, typeof(GroupBatchDashboardViewModel).Name)
        {
            // Each list's CollectionChanged handler raises PropertyChanged for its Have* property.
            // The Have* values are computed with Any() and have no setter, so without these
            // handlers bindings would never see them change.
            ValidationNotifications = new ObservableCollection<NotificationBaseViewModel>();
            ValidationNotifications.CollectionChanged += (a, b) => { RaisePropertyChanged(() => this.HaveValidationNotifications); };

            DURNotifications = new ObservableCollection<NotificationBaseViewModel>();
            DURNotifications.CollectionChanged += (a, b) => { RaisePropertyChanged(() => this.HaveDURNotifications); };

            CommunicationNotifications = new ObservableCollection<NotificationBaseViewModel>();
            CommunicationNotifications.CollectionChanged += (a, b) => { RaisePropertyChanged(() => this.HaveCommunicationNotifications); };

            BillingNotifications = new ObservableCollection<NotificationBaseViewModel>();
            BillingNotifications.CollectionChanged += (a, b) => { RaisePropertyChanged(() => this.HaveBillingNotifications); };

            SignOffNotifications = new ObservableCollection<NotificationBaseViewModel>();
            SignOffNotifications.CollectionChanged += (a, b) => { RaisePropertyChanged(() => this.HaveSignOffNotifications); };

            MiscNotifications = new ObservableCollection<NotificationBaseViewModel>();
            MiscNotifications.CollectionChanged += (a, b) => { RaisePropertyChanged(() => this.HaveMiscNotifications); };

        }

        #endregion //Constructors

        #region Public properties

        /// <summary>
        /// True when the Validation list has at least one item. Its change notice comes from the
        /// CollectionChanged handler set up in the constructor.
        /// </summary>
        public bool HaveValidationNotifications
        {
            get
            {
                return ValidationNotifications.Any();
            }
        }

        public bool HaveDURNotifications
        {
            get
            {
                return DURNotifications.Any();
            }
        }

        public bool HaveCommunicationNotifications
        {
            get
            {
                return CommunicationNotifications.Any();
            }
        }

        public bool HaveBillingNotifications
        {
            get
            {
                return BillingNotifications.Any();
            }
        }

        public bool HaveSignOffNotifications
        {
            get
            {
                return SignOffNotifications.Any();
            }
        }

        public bool HaveMiscNotifications
        {
            get
            {
                return MiscNotifications.Any();
            }
        }

        /// <summary>
        /// The six collections are created once in the constructor and never replaced, so the
        /// CollectionChanged handlers stay attached for the object's lifetime.
        /// </summary>
        public ObservableCollection<NotificationBaseViewModel> ValidationNotifications { get; private set; }

        public ObservableCollection<NotificationBaseViewModel> DURNotifications { get; private set; }

        public ObservableCollection<NotificationBaseViewModel> CommunicationNotifications { get; private set; }

        public ObservableCollection<NotificationBaseViewModel> BillingNotifications { get; private set; }

        public ObservableCollection<NotificationBaseViewModel> SignOffNotifications { get; private set; }

        public ObservableCollection<NotificationBaseViewModel> MiscNotifications { get; private set; }
        #endregion

        #region NotificationBaseContainerViewModel implementation

        /// <summary>
        /// Each of the six collections gets the same added and removed lists, its own filter, and
        /// UpdatePatientFullName. Five filters each need a different NotificationStep value and
        /// Misc needs no step at all, so a notification matches at most one list. A notification
        /// with some other step, or a workflow type outside the dashboard's set, matches none.
        /// </summary>
        protected override void RefreshCollections(List<NotificationBaseViewModel> addedNotifications, List<NotificationBaseViewModel> removedNotifications, bool displayWarningWaitAllWorkflowForBilling)
        {
            RefreshObservableNotifications(ValidationNotifications, ValidationFilter, addedNotifications, removedNotifications, UpdatePatientFullName);
            RefreshObservableNotifications(DURNotifications, DURFilter, addedNotifications, removedNotifications, UpdatePatientFullName);
            RefreshObservableNotifications(CommunicationNotifications, CommunicationFilter, addedNotifications, removedNotifications, UpdatePatientFullName);
            RefreshObservableNotifications(BillingNotifications, BillingFilter, addedNotifications, removedNotifications, UpdatePatientFullName);
            RefreshObservableNotifications(SignOffNotifications, SignOffFilter, addedNotifications, removedNotifications, UpdatePatientFullName);
            RefreshObservableNotifications(MiscNotifications, MiscFilter, addedNotifications, removedNotifications, UpdatePatientFullName);
        }
        #endregion
        /// <summary>
        /// Fills in the patient name only when the notification exists, Subscribed is true, and the
        /// name is still empty, so a name that is already set is never overwritten. The lookup uses
        /// the cache that the most recent GroupPatientsLoaded navigation supplied.
        /// </summary>
        internal void UpdatePatientFullName(NotificationBaseViewModel viewModel)
        {
            if (null == viewModel)
                return;

            // Subscribed starts as false, so no names are looked up until a navigation passes
            // GroupSubscribed = true.
            if (!Subscribed)
                return;

            if (!string.IsNullOrEmpty(viewModel.PatientFullName))
                return;

            GroupPatientDetailsDataContract patientDetails;
            // If the patient's id is not in the cache, TryGetValue leaves patientDetails at its
            // default value.
            GroupPatientsCache.TryGetValue(viewModel.PatientUniqueId, out patientDetails);

            viewModel.PatientFullName = patientDetails.FullName();
        }

        /// <summary>
        /// Only three workflow types count as part of this dashboard:
        /// GroupSetPrescriptionIssueOrder, FinalCheck and DummyWorflowParent. Every filter below
        /// requires one of them.
        /// </summary>
        private static bool IsWorkflowTypeInGroupBatchDashboard(Infrastructure.DataContract.Workflow.WorkflowType workflowType)
        {
            switch (workflowType)
            {
                case WorkflowType.GroupSetPrescriptionIssueOrder:
                case WorkflowType.FinalCheck:
                case WorkflowType.DummyWorflowParent:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Accepts a notification only if its step is set and equals Validation, and its workflow
        /// type belongs to this dashboard. A notification without a step returns false here and can
        /// only match MiscFilter.
        /// </summary>
        private static bool ValidationFilter(NotificationBaseViewModel notificationViewModel)
        {
            if (notificationViewModel.NotificationStep.HasValue)
            {
                if (notificationViewModel.NotificationStep.Value.Equals(NotificationStep.Validation))
                {
                    return (IsWorkflowTypeInGroupBatchDashboard(notificationViewModel.WorkflowType));
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as ValidationFilter, but for the Dur step.
        /// </summary>
        private static bool DURFilter(NotificationBaseViewModel notificationViewModel)
        {
            if (notificationViewModel.NotificationStep.HasValue)
            {
                if (notificationViewModel.NotificationStep.Value.Equals(NotificationStep.Dur))
                {
                    return (IsWorkflowTypeInGroupBatchDashboard(notificationViewModel.WorkflowType));
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as ValidationFilter, but for the Communication step.
        /// </summary>
        private static bool CommunicationFilter(NotificationBaseViewModel notificationViewModel)
        {
            if (notificationViewModel.NotificationStep.HasValue)
            {
                if (notificationViewModel.NotificationStep.Value.Equals(NotificationStep.Communication))
                {
                    return (IsWorkflowTypeInGroupBatchDashboard(notificationViewModel.WorkflowType));
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as ValidationFilter, but for the Billing step.
        /// </summary>
        private static bool BillingFilter(NotificationBaseViewModel notificationViewModel)
        {
            if (notificationViewModel.NotificationStep.HasValue)
            {
                if (notificationViewModel.NotificationStep.Value.Equals(NotificationStep.Billing))
                {
                    return (IsWorkflowTypeInGroupBatchDashboard(notificationViewModel.WorkflowType));
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as ValidationFilter, but for the SignOff step.
        /// </summary>
        private static bool SignOffFilter(NotificationBaseViewModel notificationViewModel)
        {
            if (notificationViewModel.NotificationStep.HasValue)
            {
                if (notificationViewModel.NotificationStep.Value.Equals(NotificationStep.SignOff))
                {
                    return (IsWorkflowTypeInGroupBatchDashboard(notificationViewModel.WorkflowType));
                }
            }

            return false;
        }

        /// <summary>
        /// Takes the notifications that have no step but whose workflow type still belongs to this
        /// dashboard, so they show up under Misc and not in a step grouping.
        /// </summary>
        private static bool MiscFilter(NotificationBaseViewModel notificationViewModel)
        {
            return (!notificationViewModel.NotificationStep.HasValue && IsWorkflowTypeInGroupBatchDashboard(notificationViewModel.WorkflowType));
        }

        /// <summary>
        /// Empty override, so this hook does nothing for this dashboard.
        /// </summary>
        protected override void WorkflowDataViewModelCollectionChanged()
        {
        }

        /// <summary>
        /// Empty override, so this hook does nothing after an orphan message box here.
        /// </summary>
        protected override void OrphanUiMessageBoxPostExecution()
        {
        }

        /// <summary>
        /// For Synchronization and Invoke requests, this view model only claims the request if at
        /// least one of the four group keys is present. Any other request type goes to the base
        /// class.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Synchronization:
                case NavigationRequestType.Invoke:
                    return parameterCollection.Any() &&
                        (parameterCollection.ContainsKey("GroupInitializeGroupingOpenState")
                        || parameterCollection.ContainsKey("GroupSetGroupingOpenState")
                        || parameterCollection.ContainsKey("GroupSubscribed")
                        || parameterCollection.ContainsKey("GroupPatientsLoaded"));
                default:
                    return base.IsNavigationTarget(requestType, parameterCollection);
            }
        }

        /// <summary>
        /// Handles the four group keys. GroupInitializeGroupingOpenState returns at once, so any
        /// other keys in the same request are ignored. The other three can be combined in one
        /// request and run in this order: open state, then patients, then subscription. The result
        /// is true if any of them was handled. Other request types return false.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            bool parameterOk = false;

            switch (requestType)
            {
                case NavigationRequestType.Synchronization:
                case NavigationRequestType.Invoke:
                    if (parameterCollection.ContainsKey("GroupInitializeGroupingOpenState"))
                    {
                        // Opens the first non-empty grouping and returns the new state so the
                        // caller can share it. The fields are written directly, so no
                        // GroupingOpenState event is raised.
                        OpenFirstGroupingContainingNotification();
                        return new NavigationResult(true, GetGroupingOpenStateDataContract());
                    }
                    if (parameterCollection.ContainsKey("GroupSetGroupingOpenState"))
                    {
                        // The value must be a GroupingOpenStateDataContract, or the cast throws. A
                        // null value passes the cast and SetGroupingOpenState ignores it.
                        var groupingOpenState = (GroupingOpenStateDataContract)parameterCollection["GroupSetGroupingOpenState"];
                        SetGroupingOpenState(groupingOpenState);
                        parameterOk = true;
                    }
                    if (parameterCollection.ContainsKey("GroupPatientsLoaded"))
                    {
                        // The value must be a List<GroupPatientDetailsDataContract>. When
                        // GroupSubscribed comes in the same request, the cache is refreshed before
                        // Subscribed is set, so it is ready before names start being filled.
                        var groupPatientDetails = (List<GroupPatientDetailsDataContract>)parameterCollection["GroupPatientsLoaded"];
                        RefreshGroupPatientsCache(groupPatientDetails);
                        parameterOk = true;
                    }
                    if (parameterCollection.ContainsKey("GroupSubscribed"))
                    {
                        // The value is unboxed to bool, so it must be a boxed bool and not null.
                        var groupSubscribed = (bool)parameterCollection["GroupSubscribed"];
                        Subscribed = groupSubscribed;
                        parameterOk = true;
                    }
                    break;
            }

            return new NavigationResult(parameterOk, null);
        }

        /// <summary>
        /// A null state leaves every flag unchanged. Otherwise all six fields are written first and
        /// then six PropertyChanged events are raised. The setters are bypassed, so an incoming
        /// state is not published again as a GroupingOpenState event.
        /// </summary>
        private void SetGroupingOpenState(GroupingOpenStateDataContract groupingOpenState)
        {
            if (groupingOpenState == null)
                return;

            _isValidationGroupingOpen = groupingOpenState.IsValidationGroupingOpen;
            _isDurGroupingOpen = groupingOpenState.IsDurGroupingOpen;
            _isCommunicationGroupingOpen = groupingOpenState.IsCommunicationGroupingOpen;
            _isBillingGroupingOpen = groupingOpenState.IsBillingGroupingOpen;
            _isSignOffGroupingOpen = groupingOpenState.IsSignOffGroupingOpen;
            _isMiscGroupingOpen = groupingOpenState.IsMiscGroupingOpen;

            RaisePropertyChanged(() => IsValidationGroupingOpen);
            RaisePropertyChanged(() => IsDurGroupingOpen);
            RaisePropertyChanged(() => IsCommunicationGroupingOpen);
            RaisePropertyChanged(() => IsBillingGroupingOpen);
            RaisePropertyChanged(() => IsSignOffGroupingOpen);
            RaisePropertyChanged(() => IsMiscGroupingOpen);
        }

        /// <summary>
        /// Takes a snapshot of all six flags. Each setter sends this snapshot with its event, so
        /// listeners always get the full state, not just the flag that changed.
        /// </summary>
        private GroupingOpenStateDataContract GetGroupingOpenStateDataContract()
        {
            return new GroupingOpenStateDataContract
            {
                IsValidationGroupingOpen = IsValidationGroupingOpen,
                IsDurGroupingOpen = IsDurGroupingOpen,
                IsCommunicationGroupingOpen = IsCommunicationGroupingOpen,
                IsBillingGroupingOpen = IsBillingGroupingOpen,
                IsSignOffGroupingOpen = IsSignOffGroupingOpen,
                IsMiscGroupingOpen = IsMiscGroupingOpen
            };
        }

        /// <summary>
        /// Closes every grouping, then opens only the first non-empty list in this order:
        /// Validation, DUR, Communication, Billing, SignOff, Misc. For example, if Validation is
        /// empty, DUR has 2 items and Billing has 1, only DUR opens. If all six lists are empty,
        /// everything stays closed.
        /// </summary>
        private void OpenFirstGroupingContainingNotification()
        {
            _isValidationGroupingOpen = false;
            _isDurGroupingOpen = false;
            _isCommunicationGroupingOpen = false;
            _isBillingGroupingOpen = false;
            _isSignOffGroupingOpen = false;
            _isMiscGroupingOpen = false;

            if (ValidationNotifications.Any())
            {
                _isValidationGroupingOpen = true;
            }
            else if (DURNotifications.Any())
            {
                _isDurGroupingOpen = true;
            }
            else if (CommunicationNotifications.Any())
            {
                _isCommunicationGroupingOpen = true;
            }
            else if (BillingNotifications.Any())
            {
                _isBillingGroupingOpen = true;
            }
            else if (SignOffNotifications.Any())
            {
                _isSignOffGroupingOpen = true;
            }
            else if (MiscNotifications.Any())
            {
                _isMiscGroupingOpen = true;
            }

            // All six notices are raised, even for unchanged flags, so that bindings pick up the
            // fields that were set directly above.
            RaisePropertyChanged(() => IsValidationGroupingOpen);
            RaisePropertyChanged(() => IsDurGroupingOpen);
            RaisePropertyChanged(() => IsCommunicationGroupingOpen);
            RaisePropertyChanged(() => IsBillingGroupingOpen);
            RaisePropertyChanged(() => IsSignOffGroupingOpen);
            RaisePropertyChanged(() => IsMiscGroupingOpen);
        }

        public bool IsValidationGroupingOpen
        {
            get 
            {
                return _isValidationGroupingOpen;
            }
            // Setting this from the UI raises PropertyChanged and then publishes a
            // GroupingOpenState event with all six flags. It does this even when the value has not
            // changed.
            set
            {
                _isValidationGroupingOpen = value;
                RaisePropertyChanged(() => IsValidationGroupingOpen);
                Raise(new GroupingOpenState(this, GetGroupingOpenStateDataContract()));
            }
        }

        /// <summary>
        /// Works like IsValidationGroupingOpen: its setter notifies bindings and publishes the full
        /// open state.
        /// </summary>
        public bool IsDurGroupingOpen
        {
            get
            {
                return _isDurGroupingOpen;
            }
            set
            {
                _isDurGroupingOpen = value;
                RaisePropertyChanged(() => IsDurGroupingOpen);
                Raise(new GroupingOpenState(this, GetGroupingOpenStateDataContract()));
            }
        }

        /// <summary>
        /// Works like IsValidationGroupingOpen, but for the Communication grouping.
        /// </summary>
        public bool IsCommunicationGroupingOpen
        {
            get
            {
                return _isCommunicationGroupingOpen;
            }
            set
            {
                _isCommunicationGroupingOpen = value;
                RaisePropertyChanged(() => IsCommunicationGroupingOpen);
                Raise(new GroupingOpenState(this, GetGroupingOpenStateDataContract()));
            }
        }

        /// <summary>
        /// Works like IsValidationGroupingOpen, but for the Billing grouping.
        /// </summary>
        public bool IsBillingGroupingOpen
        {
            get
            {
                return _isBillingGroupingOpen;
            }
            set
            {
                _isBillingGroupingOpen = value;
                RaisePropertyChanged(() => IsBillingGroupingOpen);
                Raise(new GroupingOpenState(this, GetGroupingOpenStateDataContract()));
            }
        }

        /// <summary>
        /// Works like IsValidationGroupingOpen, but for the SignOff grouping.
        /// </summary>
        public bool IsSignOffGroupingOpen
        {
            get
            {
                return _isSignOffGroupingOpen;
            }
            set
            {
                _isSignOffGroupingOpen = value;
                RaisePropertyChanged(() => IsSignOffGroupingOpen);
                Raise(new GroupingOpenState(this, GetGroupingOpenStateDataContract()));
            }
        }

        /// <summary>
        /// Works like IsValidationGroupingOpen, but for the Misc grouping.
        /// </summary>
        public bool IsMiscGroupingOpen
        {
            get
            {
                return _isMiscGroupingOpen;
            }
            set
            {
                _isMiscGroupingOpen = value;
                RaisePropertyChanged(() => IsMiscGroupingOpen);
                Raise(new GroupingOpenState(this, GetGroupingOpenStateDataContract()));
            }
        }

        /// <summary>
        /// Set only through the GroupSubscribed navigation key. While it is false,
        /// UpdatePatientFullName leaves names empty.
        /// </summary>
        private bool Subscribed { get; set; }

        #region GroupPatientsCache

        /// <summary>
        /// Returns the current dictionary. A reference taken before a refresh still points to the
        /// old dictionary afterwards, because a refresh swaps in a new one.
        /// </summary>
        internal Dictionary<Guid, GroupPatientDetailsDataContract> GroupPatientsCache
        {
            get
            {
                return _groupPatientsCache;
            }
        }

        /// <summary>
        /// Builds a new dictionary keyed by PatientUniqueId and swaps it in only after every entry
        /// has been added. A null list gives an empty cache. A repeated PatientUniqueId makes
        /// Dictionary.Add throw, and the previous cache then stays in place.
        /// </summary>
        private void RefreshGroupPatientsCache(List<GroupPatientDetailsDataContract> groupPatients)
        {
            Dictionary<Guid, GroupPatientDetailsDataContract> tmpCache = new Dictionary<Guid, GroupPatientDetailsDataContract>();

            if (groupPatients != null)
            {
                groupPatients.ForEach(patientDetail => tmpCache.Add(patientDetail.PatientUniqueId, patientDetail));
            }

            _groupPatientsCache = tmpCache;
        }

        #endregion
    }
    #endregion //Group Notification Container
}
