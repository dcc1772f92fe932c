/*
 * Tracks the progress of a batch of scan-empty-batch prescription workflows and exposes counters,
 * a percentage, a progress message and visibility flags for binding. Workflow refresh events
 * arrive through the IDashboardEventProvider handlers, which only store the newest data context
 * and a timestamp under a lock. A background thread started in the constructor runs
 * ThrottleUpdateCounter, which reads the stored tags and notifications and applies the counts on
 * the UI thread. Navigation requests set the current context, reset counters, toggle visibility
 * and forward grouping requests to the lazily created dashboard view model. Refresh events are
 * dropped until a "GroupBatchContextChanged" navigation has set CurrentContext, because events for
 * any other context are rejected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow.Definition;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using WorkflowDefinition = Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Counters change only through their setters, and each setter raises change notifications for
    /// the derived properties that read it, so bindings on ProcessCompleted, ProcessedCount or
    /// ProgressMessage are re-evaluated.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<GroupBatchProgressionViewModel, IGroupBatchProgressionViewModel>))]
    public class GroupBatchProgressionViewModel : ContainerViewModel, IGroupBatchProgressionViewModel, IDashboardEventProvider
    {
        #region [Constructor]

        /// <summary>
        ///     Le constructeur
        /// </summary>
        public GroupBatchProgressionViewModel() : base(typeof(GroupBatchProgressionViewModel).Name)
        {
            // Held lazily; the GroupBatchDashboardViewModel getter subscribes to the dashboard's
            // grouping event the first time the instance is built.
            _groupBatchDashboardViewModel = GetViewModelFactory<IGroupBatchDashboardViewModel>(true);
            // The thread starts at construction and keeps calling ThrottleUpdateCounter until
            // Dispose cancels it.
            _counterUpdateThread = new BackgroundThread(new BackgroundThreadParameters(ThrottleUpdateCounter, 1000, System.Threading.ThreadPriority.Normal));
            _counterUpdateThread.Start();
            // ProcessCompleted becomes true only once ProgressPercentage is strictly greater than
            // this configured value.
            _percentageToManageNotifications = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.GroupProgressPercentageToManageNotifications);
            _canManageNotifications = false;
            // With all counters at zero, ProgressPercentage returns 0 and ProgressMessage is
            // empty.
            SetDefaultValues();
        }

        #endregion

        #region [Classe Override]

        protected override void Dispose(bool disposing)
        {
            // The field is nulled after cancelling, so a second Dispose call skips the cancel.
            if (_counterUpdateThread != null)
            {
                _counterUpdateThread.Cancel();
                _counterUpdateThread = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region [Propriétés Public]

        /// <summary>
        ///     Le viewModel du dashBoard
        /// </summary>
        public IGroupBatchDashboardViewModel GroupBatchDashboardViewModel
        {
            get
            {
                // IsValueCreated is checked before Value is read, so the subscription is made
                // exactly once, when the first access creates the instance.
                if (!_groupBatchDashboardViewModel.IsValueCreated)
                    Subscribe<GroupBatchDashboardViewModelEvent.GroupingOpenState>(_groupBatchDashboardViewModel.Value, SetGroupingOpenStateInStash);
                return _groupBatchDashboardViewModel.Value;
            }
        }

        /// <summary>
        ///     Réinitialise les compteurs de la progression
        /// </summary>
        public void SetDefaultValues()
        {
            TotalWorkflowCount = 0;
            CompletedCount = 0;
            IncompleteCount = 0;
            FailedCount = 0;
            NeedsUserInputCount = 0;
            // Clearing the latch lets ProgressPercentage be computed from the counts again instead
            // of being held at 100.
            _processCompletedOnce = false;
        }

        /// <summary>
        ///     Nombre de workflows incomplet
        /// </summary>
        public int IncompleteCount
        {
            get
            {
                return _incompleteCount;
            }
            set
            {
                // Incomplete workflows count as processed, so this value also moves
                // ProcessedCount, the percentage and the message.
                _incompleteCount = value;
                RaisePropertyChanged(() => IncompleteCount);
                RaisePropertyChanged(() => ProcessCompleted);
                RaisePropertyChanged(() => IsProgressBarVisible);
                RaisePropertyChanged(() => ProcessedCount);
                RaisePropertyChanged(() => ProgressMessage);
            }
        }

        /// <summary>
        ///     Nombre de workflows completé
        /// </summary>
        public int CompletedCount
        {
            get
            {
                return _completedCount;
            }
            set
            {
                _completedCount = value;
                RaisePropertyChanged(() => CompletedCount);
                RaisePropertyChanged(() => ProcessCompleted);
                RaisePropertyChanged(() => IsProgressBarVisible);
                RaisePropertyChanged(() => ProcessedCount);
                RaisePropertyChanged(() => ProgressMessage);
            }
        }

        /// <summary>
        ///     Nombre total de workflows
        /// </summary>
        public int TotalWorkflowCount
        {
            get
            {
                return _totalWorkflowCount;
            }
            set
            {
                // Only TotalWorkflowCount is announced here; dependent values are refreshed when
                // the counters set after it in RefreshCounts raise their own notifications.
                _totalWorkflowCount = value;
                RaisePropertyChanged(() => TotalWorkflowCount);
            }
        }

        /// <summary>
        ///     Nombre de workflows started
        /// </summary>
        public int StartedCount
        {
            get
            {
                return _startedCount;
            }
            set
            {
                // StartedCount is not part of ProcessedCount, so it does not change the
                // percentage.
                _startedCount = value;
                RaisePropertyChanged(() => StartedCount);
                RaisePropertyChanged(() => ProgressMessage);
                RaisePropertyChanged(() => ProcessCompleted);
                RaisePropertyChanged(() => IsProgressBarVisible);
            }
        }

        /// <summary>
        ///     Nombre d'erreurs non traitées
        /// </summary>
        public int UnmanagedErrors
        {
            get
            {
                // Derived on each read; the FailedCount and NeedsUserInputCount setters raise its
                // change notification.
                return NeedsUserInputCount + FailedCount;
            }
        }

        /// <summary>
        ///     Nombre de workflows failed
        /// </summary>
        public int FailedCount
        {
            get
            {
                return _failedCount;
            }
            set
            {
                _failedCount = value;
                RaisePropertyChanged(() => FailedCount);
                RaisePropertyChanged(() => IsFailedVisible);
                RaisePropertyChanged(() => ProcessCompleted);
                RaisePropertyChanged(() => IsProgressBarVisible);
                RaisePropertyChanged(() => ProcessedCount);
                RaisePropertyChanged(() => ProgressMessage);
                RaisePropertyChanged(() => UnmanagedErrors);
                RaisePropertyChanged(() => IsUnmanagedErrorsVisible);
            }
        }

        /// <summary>
        ///     Nombre de workflows en attente d'intervention
        /// </summary>
        public int NeedsUserInputCount
        {
            get
            {
                return _needsUserInputCount;
            }
            set
            {
                _needsUserInputCount = value;
                RaisePropertyChanged(() => NeedsUserInputCount);
                RaisePropertyChanged(() => ProcessCompleted);
                RaisePropertyChanged(() => NeedsUserInputVisible);
                RaisePropertyChanged(() => IsProgressBarVisible);
                RaisePropertyChanged(() => ProcessedCount);
                RaisePropertyChanged(() => ProgressMessage);
                RaisePropertyChanged(() => UnmanagedErrors);
                RaisePropertyChanged(() => IsUnmanagedErrorsVisible);
            }
        }

        /// <summary>
        /// Set through the "GroupBatchProgressionSetIsVisible" navigation parameter, which also
        /// resets the notification threshold latch.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        /// <summary>
        /// True holds ProgressPercentage at 100 and hides the bar. False returns to count-based
        /// progress, though the next read of ProcessCompleted can latch it again if the counts
        /// reach 100%.
        /// </summary>
        public void SetProgressBarCompletedState(bool progressBarCompleted)
        {
            _processCompletedOnce = progressBarCompleted;
            RaisePropertyChanged(() => ProcessCompleted);
            RaisePropertyChanged(() => IsProgressBarVisible);
        }

        private int ProgressPercentage
        {
            get
            {
                // Returns 0 before any total is known, which avoids dividing by zero.
                if (TotalWorkflowCount == 0)
                {
                    return 0;
                }
                if (_processCompletedOnce)
                {
                    return 100;
                }
                // The result is truncated and capped. Example: 30 processed of 40 gives 75; 2 of 3
                // gives 66; 45 of 40 gives 112.5, capped to 100.
                return (int)Math.Min((ProcessedCount / (double)TotalWorkflowCount) * 100, 100);
            }
        }
        /// <summary>
        ///     Indique si la progression est terminée
        /// </summary>
        public bool ProcessCompleted
        {
            get
            {
                // A pending notification of the watched name or an earlier completion makes the
                // process count as complete regardless of the percentage.
                if (_processCompletedOnce || _mustManageNotificationsNow)
                {
                    return true;
                }
                // Reading this property has side effects. Once the percentage exceeds the
                // threshold, _canManageNotifications stays true until a visibility navigation
                // clears it. Example: with a threshold of 80, 81% returns true and 80% returns
                // false. Reading it also runs the 100% completion check.
                if (!_canManageNotifications)
                {
                    _canManageNotifications = ProgressPercentage > _percentageToManageNotifications;
                }
                SetProcessCompletedOnce();
                return _canManageNotifications;
            }
        }

        private void SetProcessCompletedOnce()
        {
            // Only an exact 100 latches completion. Both events are raised on every call made at
            // 100%; ProcessCompleted stops calling here once the latch is set, but OnNavigatedTo
            // calls it directly.
            if (ProgressPercentage == 100)
            {
                _processCompletedOnce = true;
                Raise(new GroupBatchProgressionEvent.ProgressBarCompleted(this, true));
                Raise(new GroupBatchProgressionEvent.ProgressBarIncompletedCount(this, IncompleteCount));
            }
        }

        public bool IsProgressBarVisible
        {
            get
            {
                // False at 100%, either from the counts or from the latch. It is true while the
                // total is still 0, because the percentage is then 0.
                return ProgressPercentage != 100;
            }
        }

        public string ProgressMessage
        {
            get
            {
                if (TotalWorkflowCount == 0)
                {
                    return string.Empty;
                }
                // Example: 30 processed of 40 gives "75% (30/40)".
                return $"{ProgressPercentage}% ({ProcessedCount}/{TotalWorkflowCount})";
            }
        }

        public int ProcessedCount
        {
            get
            {
                // Sum of every outcome bucket, including incomplete; workflows that have only
                // started are not included.
                return IncompleteCount + CompletedCount + NeedsUserInputCount + FailedCount;
            }
        }

        public bool IsUnmanagedErrorsVisible
        {
            get
            {
                return FailedCount + NeedsUserInputCount > 0;
            }
        }

        public bool IsFailedVisible
        {
            get
            {
                return FailedCount > 0;
            }
        }

        public bool NeedsUserInputVisible
        {
            get
            {
                return NeedsUserInputCount > 0;
            }
        }

        public void RefreshCounts(string[] tags)
        {
            // Null input, three or fewer entries, or any null or empty entry leaves every counter
            // unchanged.
            if (tags == null || tags.Length <= 2 || tags.Any(string.IsNullOrEmpty))
            {
                return;
            }
            // Positions come from WorkflowTagDefinition. int.Parse throws on non-numeric text. The
            // total is set first so the notifications raised by the later setters compute against
            // the new total.
            TotalWorkflowCount = int.Parse(tags[WorkflowTagDefinition.EmptyBatchInitialCount.Index]);
            StartedCount = int.Parse(tags[WorkflowTagDefinition.EmptyBatchStartedCount.Index]);
            CompletedCount = int.Parse(tags[WorkflowTagDefinition.EmptyBatchCompletedCount.Index]);
            NeedsUserInputCount = int.Parse(tags[WorkflowTagDefinition.EmptyBatchNeedsUserInputCount.Index]);
            FailedCount = int.Parse(tags[WorkflowTagDefinition.EmptyBatchFailedCount.Index]);
        }

        /// <summary>
        /// Sauvegarde l'ouverture des groupes dans le stash
        /// </summary>
        private void SetGroupingOpenStateInStash(GroupBatchDashboardViewModelEvent.GroupingOpenState e)
        {
            // Re-raises the dashboard's grouping event with this view model as sender, so
            // listeners of this view model receive it.
            Raise(new GroupBatchDashboardViewModelEvent.GroupingOpenState(this, e.Argument));
        }

        public bool Subscribed
        {
            get
            {
                return _subscribed;
            }
            set
            {
                _subscribed = value;
                // Passes the new value to the dashboard as a Refresh navigation; reading
                // GroupBatchDashboardViewModel creates the dashboard if it does not exist yet.
                RequestNavigate(GroupBatchDashboardViewModel, NavigationRequestType.Refresh, new ViewParameterCollection { { "GroupSubscribed", _subscribed } });
            }
        }

        #endregion

        #region [Propriétés privées et protégées]

        /// <summary>
        ///     La classe de dataContext courant
        /// </summary>
        protected IWorkflowDataContext CurrentContext { get; set; }

        #endregion

        #region [Interface IDashboardEventProvider]

        /// <summary>
        /// Only the two refresh kinds are requested; the other interface handlers below do nothing.
        /// </summary>
        SubscriptionType IDashboardEventProvider.SubscriptionType => SubscriptionType.WorkflowRefresh | SubscriptionType.WorkflowRefreshNotifications;

        void IDashboardEventProvider.OnWorkflowItemCollectionUpdated(object sender, List<IWorkflowDataContext> workflowDataContexts)
        {
             //Pas nécessaire de réagir à cet événement
        }

        void IDashboardEventProvider.OnMilestoneUpdated(object sender, MilestoneUpdateArgument milestoneUpdateArgument)
        {
            //Pas nécessaire de réagir à cet événement
        }

        void IDashboardEventProvider.OnWorkflowCreated(object sender, WorkflowCreateEventArgs e)
        {
            //Pas nécessaire de réagir à cet événement
        }

        void IDashboardEventProvider.OnWorkflowDeleted(object sender, WorkflowDeleteEventArgs e)
        {
            //Pas nécessaire de réagir à cet événement
        }

        /// <summary>
        /// Does no counting itself: it records the newest valid context and its time. Later events
        /// overwrite earlier ones, so each background pass sees only the latest.
        /// </summary>
        void IDashboardEventProvider.OnWorkflowRefresh(object sender, WorkflowRefreshEventArgs e)
        {
            if (IsDataContextInvalidForRefresh(e.DataContext))
            {
                return;
            }
            lock (_currentContextLoad)
            {
                _throttleContext = e.DataContext;
                _throttleTimeStamp = DateTime.Now;
            }
        }

        /// <summary>
        /// Same as OnWorkflowRefresh, but fills the notification slot that ThrottleUpdateCounter
        /// uses for the incomplete count.
        /// </summary>
        void IDashboardEventProvider.OnWorkflowRefreshNotifications(object sender, WorkflowRefreshEventArgs e)
        {
            if (IsDataContextInvalidForRefresh(e.DataContext))
            {
                return;
            }
            lock (_currentContextLoad)
            {
                _throttleNotificationContext = e.DataContext;
                _throttleNotificationTimeStamp = DateTime.Now;
            }
        }

        /// <summary>
        /// A context is rejected if it is null, has no tags, is not the same reference as
        /// CurrentContext, or is neither of the two scan-empty-batch workflow types.
        /// </summary>
        private bool IsDataContextInvalidForRefresh(IWorkflowDataContext context)
        {
            return context == null || context.Tags == null || context != CurrentContext || (context.WorkflowType != WorkflowDefinition.WorkflowType.ScanEmptyBatchPrescription 
                && context.WorkflowType != WorkflowDefinition.WorkflowType.ScanEmptyBatchAssociationPrescription);
        }

        /// <summary>
        /// Guards the four throttle fields below, which the event handlers and the background pass
        /// share.
        /// </summary>
        private readonly object _currentContextLoad = new object();
        private BackgroundThread _counterUpdateThread;
        private IWorkflowDataContext _throttleContext;
        private IWorkflowDataContext _throttleNotificationContext;
        /// <summary>
        /// MaxValue marks an empty slot and is restored after each pass.
        /// </summary>
        private DateTime _throttleTimeStamp = DateTime.MaxValue;
        private DateTime _throttleNotificationTimeStamp = DateTime.MaxValue;
        private int _percentageToManageNotifications;
        private bool _canManageNotifications;

        private void ThrottleUpdateCounter()
        {
            // Prends la valeur la plus récente des calculs
            // Raison énervante: Event Workflow n'est pas définit par ordre de réception
            if (IsDataContextInvalidForRefresh(_throttleContext) && IsDataContextInvalidForRefresh(_throttleNotificationContext))
            {
                // Nothing is pending or valid, so the pass ends without taking the lock.
                return;
            }
            lock (_currentContextLoad)
            {
                string[] tags = null;
                // The notification context's tags are used only while no total is known yet, and
                // only when no plain refresh context is pending or the notification was recorded
                // earlier than it. Otherwise the pending refresh context's tags are used.
                if (TotalWorkflowCount == 0 && _throttleNotificationContext != null && (_throttleContext == null || _throttleNotificationTimeStamp < _throttleTimeStamp))
                {
                    tags = _throttleNotificationContext.Tags;
                }
                else if (_throttleContext != null)
                {
                    tags = _throttleContext.Tags;
                }
                if (tags != null)
                {
                    // The tags are captured in a local before the fields are cleared below, and
                    // RefreshCounts runs on the UI thread because the setters raise property
                    // change notifications.
                    Dispatcher.LaunchInUiThread(() =>
                    {
                        RefreshCounts(tags);
                    });
                }
                if (_throttleNotificationContext != null)
                {
                    var notifications = _throttleNotificationContext.ImmutableNotifications;
                    // Counts notifications of the two batch workflow types from other instances,
                    // plus every notification on the batch instance itself. Example: three
                    // batch-type notifications from child instances, one of another type from a
                    // child, and one on the batch instance give 3 + 1 = 4.
                    int incompleteCount = notifications
                        .AsParallel()
                        .Where(n => (n.WorkflowType == WorkflowDefinition.WorkflowType.ScanEmptyBatchPrescription
                           || n.WorkflowType == WorkflowDefinition.WorkflowType.ScanEmptyBatchAssociationPrescription)
                            && n.WorkflowInstanceId != _throttleNotificationContext.InstanceId)
                        .Count()
                        + notifications.Count(n => n.WorkflowInstanceId == _throttleNotificationContext.InstanceId);
                    // The incomplete-count event is raised from this thread only once completion
                    // has been latched; before that, the count reaches only the IncompleteCount
                    // binding.
                    if (_processCompletedOnce)
                    {
                        Raise(new GroupBatchProgressionEvent.ProgressBarIncompletedCount(this, incompleteCount));
                    }
                    // When true, the next read of ProcessCompleted returns true without checking
                    // the percentage.
                    _mustManageNotificationsNow = notifications.Any(n => n.NotificationName == "Patient.WorkflowMessage.TorsaTroErrorRequest");
                    Dispatcher.LaunchInUiThread(() =>
                    {
                        IncompleteCount = incompleteCount;
                    });
                }
                // Both slots are emptied, so the next pass returns early unless a new event
                // arrives.
                _throttleContext = null;
                _throttleTimeStamp = DateTime.MaxValue;
                _throttleNotificationContext = null;
                _throttleNotificationTimeStamp = DateTime.MaxValue;
            }
        }

        void IDashboardEventProvider.OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService)
        {
            // Pas nécéssaire de gérer cet évènement
        }

        #endregion

        #region [Interface INavigationService]

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Display:
                case NavigationRequestType.Refresh:
                    // Display and Refresh are accepted only when the collection is non-empty and
                    // carries at least one key that OnNavigatedTo handles.
                    return parameterCollection.Any() && (parameterCollection.ContainsKey("GroupBatchContextChanged")
                        || parameterCollection.ContainsKey("GroupBatchProgressionSetDefaultValues")
                        || parameterCollection.ContainsKey("GroupBatchProgressionSetIsVisible")
                        || parameterCollection.ContainsKey("GroupBatchProgressionSetProgressBarCompletedState")
                        || parameterCollection.ContainsKey("GroupBatchProgressionSetProgressBarIncompletedCount")
                        || parameterCollection.ContainsKey("GroupPatientsLoaded")
                        || parameterCollection.ContainsKey("GroupSetGroupingOpenState")
                        || parameterCollection.ContainsKey("GroupInitializeGroupingOpenState"));
                default:
                    return base.IsNavigationTarget(requestType, parameterCollection);
            }
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Keys are applied in a fixed order within one request. For example,
            // "GroupBatchProgressionSetDefaultValues" sent together with a context change zeroes
            // the counters just loaded from that context.
            switch (requestType)
            {
                case NavigationRequestType.Default:
                    break;
                case NavigationRequestType.Display:
                case NavigationRequestType.Refresh:
                    if (parameterCollection.ContainsKey("GroupBatchContextChanged"))
                    {
                        var context = parameterCollection["GroupBatchContextChanged"] as IWorkflowDataContext;
                        if (context != null)
                        {
                            // Set before anything else so later refresh events for this context
                            // pass IsDataContextInvalidForRefresh.
                            CurrentContext = context;
                            // Unlike the background pass, this loads the counts synchronously on
                            // the navigating thread.
                            RefreshCounts(context.Tags);
                            var notifications = context.ImmutableNotifications;
                            if (notifications != null)
                            {
                                _mustManageNotificationsNow = notifications.Any(n => n.NotificationName == "Patient.WorkflowMessage.TorsaTroErrorRequest");
                                // Uses the same incomplete-count formula as ThrottleUpdateCounter,
                                // applied to this context's notifications.
                                IncompleteCount = notifications
                                                        .AsParallel()
                                                        .Where(n => (n.WorkflowType == WorkflowDefinition.WorkflowType.ScanEmptyBatchPrescription
                                                                    || n.WorkflowType == WorkflowDefinition.WorkflowType.ScanEmptyBatchAssociationPrescription)
                                                                    && n.WorkflowInstanceId != context.InstanceId)
                                                        .Count()
                                                    + notifications.Count(n => n.WorkflowInstanceId == context.InstanceId);
                                // Checks right away whether the loaded counts already reach 100%
                                // and, if so, latches completion and raises the events.
                                SetProcessCompletedOnce();
                            }
                        }
                    }
                    if (parameterCollection.ContainsKey("GroupBatchProgressionSetDefaultValues"))
                    {
                        SetDefaultValues();
                    }
                    if (parameterCollection.ContainsKey("GroupBatchProgressionSetIsVisible"))
                    {
                        IsVisible = (bool)parameterCollection["GroupBatchProgressionSetIsVisible"];
                        // Clearing the latch makes ProcessCompleted compare the percentage with
                        // the threshold again after the view is shown or hidden.
                        _canManageNotifications = false;
                    }
                    if (parameterCollection.ContainsKey("GroupBatchProgressionSetProgressBarCompletedState"))
                    {
                        SetProgressBarCompletedState((bool)parameterCollection["GroupBatchProgressionSetProgressBarCompletedState"]);
                    }
                    if (parameterCollection.ContainsKey("GroupBatchProgressionSetProgressBarIncompletedCount"))
                    {
                        // The unboxing cast requires a boxed int; any other type throws
                        // InvalidCastException.
                        IncompleteCount = (int) parameterCollection["GroupBatchProgressionSetProgressBarIncompletedCount"];
                    }
                    if (parameterCollection.ContainsKey("GroupPatientsLoaded"))
                    {
                        RequestNavigate(
                            GroupBatchDashboardViewModel,
                            NavigationRequestType.Refresh,
                            new ViewParameterCollection { { "GroupPatientsLoaded", parameterCollection["GroupPatientsLoaded"] } });
                    }
                    if (parameterCollection.ContainsKey("GroupSetGroupingOpenState"))
                    {
                        RequestNavigate(
                            GroupBatchDashboardViewModel,
                            NavigationRequestType.Refresh,
                            new ViewParameterCollection { { "GroupSetGroupingOpenState", parameterCollection["GroupSetGroupingOpenState"] } });
                    }
                    if (parameterCollection.ContainsKey("GroupInitializeGroupingOpenState"))
                    {
                        var result = RequestNavigate(
                            GroupBatchDashboardViewModel,
                            NavigationRequestType.Refresh,
                            new ViewParameterCollection { { "GroupInitializeGroupingOpenState", null } });
                        // Returns the dashboard's navigation result directly and skips
                        // base.OnNavigatedTo.
                        return new NavigationResult(true, result);
                    }

                    break;
                default:
                    // Any request type other than Default, Display or Refresh throws.
                    throw new ArgumentOutOfRangeException(nameof(requestType));
            }
            return base.OnNavigatedTo(requestType, parameterCollection);
        }

        #endregion

        #region [Champs privés]

        /// <summary>
        /// Set from the current notifications; when true, ProcessCompleted reports true.
        /// </summary>
        private bool _mustManageNotificationsNow = false;

        private readonly Lazy<IGroupBatchDashboardViewModel> _groupBatchDashboardViewModel;

        private int _incompleteCount;
        private int _completedCount;
        private int _totalWorkflowCount;
        private int _startedCount;
        private int _failedCount;
        private int _needsUserInputCount;
        private bool _isVisible;
        /// <summary>
        /// Completion latch: set at exactly 100% or through SetProgressBarCompletedState, and
        /// cleared by SetDefaultValues or a false completed state.
        /// </summary>
        private bool _processCompletedOnce;
        private bool _subscribed;

        #endregion
    }
}
