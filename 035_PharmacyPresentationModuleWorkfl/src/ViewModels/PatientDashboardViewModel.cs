/*
 * Keeps the patient dashboard's state: it sorts the shared notification list into five observable
 * groups (question, vigilance, information, receipt and billing), totals receipt amounts, and
 * decides when the dashboard is visible and when it is open. The base class calls
 * RefreshCollections with added and removed notifications, and each group's refresh applies its
 * own static filter, so one notification lands only in the groups whose filter accepts it.
 * PatientDashboardIsOpen is the central shared state. Event handlers, the F10 shortcut and a
 * one-second timer all write it. Every change is republished as a toggle event, with this
 * instance's own handler detached while the event goes out.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.WPF;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.Workflow.Client;
using JetBrains.Annotations;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Workflow.ViewModels
{
  /// <summary>
  /// Each group has a "most severe" getter that is computed on every read, so property-change
  /// notifications must be raised by hand whenever the underlying notifications change.
  /// </summary>
  public class PatientDashboardViewModel : BaseDashboardViewModel
  {
    #region Fields

    /// <summary>
    /// Built once in the constructor and exposed through SendAccumulatedAllClaimHeaderCommand; the
    /// Ctrl+B shortcut calls the same execute method directly.
    /// </summary>
    private readonly DelegateCommand<ReadOnlyObservableCollection<NotificationBaseViewModel>> _sendAccumulatedAllClaimHeaderCommand;

    /// <summary>
    /// Cached sum of receipt amounts, recomputed in RefreshReceiptNotifications after every receipt
    /// refresh.
    /// </summary>
    private decimal _receiptTotal;

    /// <summary>
    /// The four Has…CountChanged flags are written only while the dashboard is closed and the group
    /// is not empty. They signal that a group's size moved since its previous refresh.
    /// </summary>
    private bool _hasQuestionNotificationCountChanged;

    private bool _hasVigilanceNotificationCountChanged;

    private bool _hasInformationNotificationCountChanged;

    private bool _patientDashboardIsOpen;

    private bool _hasBillingNotificationCountChanged;
    
    /// <summary>
    /// Copied verbatim from the flag the base passes to RefreshCollections on each refresh.
    /// </summary>
    private bool _displayWarningWaitAllWorkflowForBilling;

    /// <summary>
    /// Starts collapsed until a visibility or header event makes the dashboard visible.
    /// </summary>
    private Visibility _patientDashboardVisibility = Visibility.Collapsed;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Subscribes to the shortcut, toggle, visibility and header events, creates the five group
    /// collections, and sets up the auto-close timer. The timer's interval of 0 days, 0 hours, 0
    /// minutes, 1 second and 1 millisecond gives a delay of about one second.
    /// </summary>
    public PatientDashboardViewModel([NotNull] WorkflowDataViewModelCollection workflowDataViewModelCollection)
      : base(workflowDataViewModelCollection, typeof(PatientDashboardViewModel).Name)
    {
      EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
      EventManager.Subscribe<PatientDashboardToggleStateEvent>(HandlePatientDashboardToggleState);
      EventManager.Subscribe<PatientDashboardVisibilityChangedEvent>(OnPatientDashboardVisibilityChanged);
      EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(OnRefreshPatientDetailHeaderEvent);
    
      QuestionNotifications = new ObservableCollection<NotificationBaseViewModel>();
      InformationNotifications = new ObservableCollection<NotificationBaseViewModel>();
      VigilanceNotifications = new ObservableCollection<NotificationBaseViewModel>();
      ReceiptNotifications = new ObservableCollection<NotificationBaseViewModel>();
      BillingNotifications = new ObservableCollection<NotificationBaseViewModel>();

      _sendAccumulatedAllClaimHeaderCommand = new DelegateCommand<ReadOnlyObservableCollection<NotificationBaseViewModel>>(SendAccumulatedAllClaimHeaderCommandExecute);
      _closeEmptyDashboardTimer = new DispatcherTimer();
      _closeEmptyDashboardTimer.Tick += CloseEmptyDashboardTimerTick;
      _closeEmptyDashboardTimer.Interval = new TimeSpan(0, 0, 0, 1, 1);

      EventManager.Subscribe<CloseOverlappingPopups>(OnModalPopupShowing);
      EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactive);
    }

    /// <summary>
    /// The dashboard stays visible without a patient only for the simple invoicing, order invoicing
    /// and scan-to-deliver workflows. Losing the patient also forces it closed, even when it stays
    /// visible for one of those workflows.
    /// </summary>
    private void OnRefreshPatientDetailHeaderEvent([NotNull] RefreshPatientDetailHeaderEvent obj)
    {
      if (obj != null)
      {
        PatientDashboardVisibility = obj.PatientDataContract != null || obj.WorkflowType == WorkflowType.SimpleInvoicing || obj.WorkflowType == WorkflowType.OrderInvoicing || obj.WorkflowType == WorkflowType.ScanToDeliver ? Visibility.Visible : Visibility.Collapsed;
        if (obj.PatientDataContract == null)
        {
          PatientDashboardIsOpen = false;
        }
      }
    }

    public DelegateCommand<ReadOnlyObservableCollection<NotificationBaseViewModel>> SendAccumulatedAllClaimHeaderCommand
    {
      get
      {
        return _sendAccumulatedAllClaimHeaderCommand;
      }
    }

    /// <summary>
    /// A null collection is ignored. Only BillingNotificationViewModel items are forwarded, as one
    /// batch of SendAccumulateAllClaims actions; other notification types in the collection are
    /// dropped.
    /// </summary>
    private void SendAccumulatedAllClaimHeaderCommandExecute([CanBeNull] ReadOnlyObservableCollection<NotificationBaseViewModel> notifications)
    {
      if (notifications == null)
      {
        return;
      }
      var accumulatedNotifications = notifications.OfType<BillingNotificationViewModel>().ToList();
      ManageBatchNotifications(WorkflowNotificationAction.SendAccumulateAllClaims, accumulatedNotifications, true, null);
    }


    /// <summary>
    /// Hiding the dashboard also closes it, so it never stays logically open while collapsed.
    /// Showing it does not open it.
    /// </summary>
    private void OnPatientDashboardVisibilityChanged([NotNull] PatientDashboardVisibilityChangedEvent obj)
    {
      if (obj != null)
      {
        PatientDashboardVisibility = obj.IsPatientDashboardVisibile ? Visibility.Visible : Visibility.Collapsed;
        if (!obj.IsPatientDashboardVisibile)
        {
          PatientDashboardIsOpen = false;
        }
      }
    }

    /// <summary>
    /// ReceiptTotal is re-raised so bindings read it again under the new culture.
    /// </summary>
    public override void OnLanguageChange(CultureInfo culture)
    {
      base.OnLanguageChange(culture);
      RaisePropertyChanged(() => ReceiptTotal);
    }

    #endregion Constructors

    #region ReceiptNotifications


    /// <summary>
    /// True for exactly three global billing states; any other configured state hides receipt
    /// notifications.
    /// </summary>
    public bool ReceiptNotificationsEnabled
    {
      get
      {
        GlobalBillingState state = ViewModelFactory.ApplicationContext.GetConfiguration<GlobalBillingState>(ConfigurationProperty.GlobalBilling);
        return state == GlobalBillingState.BillingModuleConfiguration || state == GlobalBillingState.Forced || state == GlobalBillingState.Optional;
      }
    }

    /// <summary>
    /// True when the configured value contains any of the five listed flags, as tested by
    /// Enum.HasFlag.
    /// </summary>
    public bool BillingNotificationsEnabled
    {
      get
      {
        AccumulateClaims configurationFlags = ViewModelFactory.ApplicationContext.GetConfiguration<AccumulateClaims>(ConfigurationProperty.AccumulateClaims);
        return (configurationFlags).HasFlag(AccumulateClaims.Disabled) || (configurationFlags).HasFlag(AccumulateClaims.READ_ONLY)
              || (configurationFlags).HasFlag(AccumulateClaims.ENABLED) || (configurationFlags).HasFlag(AccumulateClaims.DailyEmergencyModeEnabled)
              || (configurationFlags).HasFlag(AccumulateClaims.ElectricityOutageEmergencyModeEnabled);
      }
    }

    #endregion ReceiptNotifications

    #region QuestionNotifications

    /// <summary>
    /// Lowest Rank wins and ties go to the newest NotificationDate. For ranks {2, 1, 1} with dates
    /// {Mon, Tue, Wed}, the rank-1 item dated Wed is returned. An empty group returns null.
    /// </summary>
    public NotificationBaseViewModel QuestionMostSevere
    {
      get
      {
        return QuestionNotifications.
          OrderBy(o => o.Rank).ThenByDescending(o => o.NotificationDate).FirstOrDefault();
      }
    }

    public ObservableCollection<NotificationBaseViewModel> QuestionNotifications { get; private set; }

    public bool HasQuestionNotificationCountChanged
    {
      get { return _hasQuestionNotificationCountChanged; }
      set
      {
        if (value == _hasQuestionNotificationCountChanged)
        {
          return;
        }
        _hasQuestionNotificationCountChanged = value;
        RaisePropertyChanged(() => HasQuestionNotificationCountChanged);
      }
    }

    /// <summary>
    /// Rebuilds the question group from the full Notifications list rather than from a delta. Added
    /// means the item's NotificationId matches no current member; removed means a current member's
    /// NotificationId no longer appears in the filtered list. OrphanUiMessageBoxPostExecution uses
    /// this path.
    /// </summary>
    private void RefreshQuestionNotifications()
    {
      List<NotificationBaseViewModel> questionNotifications = Notifications.Where(QuestionFilter).ToList();

      List<NotificationBaseViewModel> addedList = questionNotifications.Where(notification => !QuestionNotifications.Any(notif => notif.NotificationId.Equals(notification.NotificationId))).ToList();
      List<NotificationBaseViewModel> removedList = QuestionNotifications.Where(notification => !questionNotifications.Any(notif => notif.NotificationId.Equals(notification.NotificationId))).ToList();
      RefreshQuestionNotifications(addedList, removedList);
    }

    /// <summary>
    /// Count &gt; previous || Count &lt; previous is simply "count differs". Going from 2 to 3 sets
    /// the flag, and staying at 3 clears it. When the dashboard is open, or the group ends up
    /// empty, the flag keeps its previous value.
    /// </summary>
    private void RefreshQuestionNotifications(IEnumerable<NotificationBaseViewModel> addedList, IEnumerable<NotificationBaseViewModel> removedList)
    {
      int previousCount = QuestionNotifications.Count;
      RefreshObservableNotifications(QuestionNotifications, QuestionFilter, addedList, removedList);
      if (!PatientDashboardIsOpen && QuestionNotifications.Count != 0)
      {
        HasQuestionNotificationCountChanged = QuestionNotifications.Count > previousCount || QuestionNotifications.Count < previousCount;
      }
    }

    /// <summary>
    /// A question is whatever no other group claims. CCAM and patient-restriction workflows,
    /// vigilance alerts, receipts, billing items, missing sign-offs and anything
    /// FilterInformationGroup accepts are all excluded.
    /// </summary>
    private static bool QuestionFilter(NotificationBaseViewModel notificationViewModel)
    {
      return notificationViewModel.WorkflowType != WorkflowType.CCAM && notificationViewModel.WorkflowType != WorkflowType.PatientRestriction && !(notificationViewModel is AlertDURVigilanceViewModel) && !(notificationViewModel is ReceiptNotificationViewModel) && !(notificationViewModel is BillingNotificationViewModel) && !(notificationViewModel is RxEntryValidationSignOffMissingViewModel) && !FilterInformationGroup(notificationViewModel);
    }
    #endregion QuestionNotifications

    #region VigilanceNotifications

    public NotificationBaseViewModel VigilanceMostSevere
    {
      get
      {
        return VigilanceNotifications.
          OrderBy(o => o.Rank).ThenByDescending(o => o.NotificationDate).FirstOrDefault();
      }
    }

    public ObservableCollection<NotificationBaseViewModel> VigilanceNotifications { get; private set; }

    public bool HasVigilanceNotificationCountChanged
    {
      get { return _hasVigilanceNotificationCountChanged; }
      set
      {
        if (value == _hasVigilanceNotificationCountChanged)
        {
          return;
        }
        _hasVigilanceNotificationCountChanged = value;
        RaisePropertyChanged(() => HasVigilanceNotificationCountChanged);
      }
    }

    /// <summary>
    /// Only DUR vigilance alerts qualify, and never for CCAM or patient-restriction workflows.
    /// </summary>
    private static bool FilterVigilance(NotificationBaseViewModel notificationViewModel)
    {
      return notificationViewModel is AlertDURVigilanceViewModel
             && notificationViewModel.WorkflowType != WorkflowType.CCAM && notificationViewModel.WorkflowType != WorkflowType.PatientRestriction;
    }

    /// <summary>
    /// Same count-change rule as the question group, applied to vigilance alerts.
    /// </summary>
    private void RefreshVigilanceNotifications(IEnumerable<NotificationBaseViewModel> addedList, IEnumerable<NotificationBaseViewModel> removedList)
    {
      int previousCount = VigilanceNotifications.Count;
      RefreshObservableNotifications(VigilanceNotifications, FilterVigilance, addedList, removedList);
      if (!PatientDashboardIsOpen && VigilanceNotifications.Count != 0)
      {
        HasVigilanceNotificationCountChanged = VigilanceNotifications.Count > previousCount || VigilanceNotifications.Count < previousCount;
      }
    }


    #endregion VigilanceNotifications

    #region InformationNotification

    /// <summary>
    /// Same ordering rule as QuestionMostSevere, over the information group.
    /// </summary>
    public NotificationBaseViewModel InformationMostSevere
    {
      get
      {
        return InformationNotifications.
          OrderBy(o => o.Rank).ThenByDescending(o => o.NotificationDate).FirstOrDefault();
      }
    }


    public ObservableCollection<NotificationBaseViewModel> InformationNotifications { get; private set; }

    public bool HasInformationNotificationCountChanged
    {
      get { return _hasInformationNotificationCountChanged; }
      set
      {
        if (value == _hasInformationNotificationCountChanged)
        {
          return;
        }
        _hasInformationNotificationCountChanged = value;
        RaisePropertyChanged(() => HasInformationNotificationCountChanged);
      }
    }

    /// <summary>
    /// Same count-change rule as the question group, applied to information items.
    /// </summary>
    private void RefreshInformationNotifications(IEnumerable<NotificationBaseViewModel> addedList, IEnumerable<NotificationBaseViewModel> removedList)
    {
      int previousCount = InformationNotifications.Count;
      RefreshObservableNotifications(InformationNotifications, FilterInformationGroup, addedList, removedList);
      if (!PatientDashboardIsOpen && InformationNotifications.Count != 0)
      {
        HasInformationNotificationCountChanged = InformationNotifications.Count > previousCount || InformationNotifications.Count < previousCount;
      }
    }

    /// <summary>
    /// The checks run in order and the first match decides. CCAM and patient-restriction workflows
    /// are rejected before any type test. Claim notifications count as information at Information
    /// or Clear severity, communications only at Information, and DIS notifications only when
    /// Informative. A fault counts when its Rank equals the rank mapped from
    /// FaultExceptionSeverity.Information.
    /// </summary>
    private static bool FilterInformationGroup(NotificationBaseViewModel s)
    {
      if (s.WorkflowType == WorkflowType.CCAM || s.WorkflowType == WorkflowType.PatientRestriction)
      {
        return false;
      }
      if (s is ValidationNotificationViewModel)
      {
        return true;
      }
      // Matched by exact notification name, regardless of the notification's type or severity.
      if (s.NotificationName == "Prescription.WorkflowMessage.ProductOrPackDisabledValidation")
      {
        return true;
      }
      var claimNotificationViewModel = s as ClaimNotificationViewModel;
      if (claimNotificationViewModel != null)
      {
        return claimNotificationViewModel.Severity == ClaimSeverity.Information || claimNotificationViewModel.Severity == ClaimSeverity.Clear;
      }
      var communicationNotificationViewModel = s as CommunicationNotificationViewModel;
      if (communicationNotificationViewModel != null)
      {
        return communicationNotificationViewModel.Severity == ClaimSeverity.Information;
      }
      var disNotificationViewModel = s as DisNotificationViewModel;
      if (disNotificationViewModel != null)
      {
        return disNotificationViewModel.Severity == DisSeverity.Informative;
      }
      var faultViewModel = s as FaultViewModel;
      if (faultViewModel != null)
      {
        return faultViewModel.Rank == NotificationBaseViewModel.SeverityToRank(FaultExceptionSeverity.Information);
      }
      if (s is ERarNotificationViewModel)
      {
        return true;
      }
      if (s is RxEntryValidationSignOffMissingViewModel)
      {
        return true;
      }
      if (s is TorsaTroDocumentNotificationViewModel)
      {
        return true;
      }
      if (s is PharmacyLinkDocumentNotificationViewModel)
      {
        return true;
      }

      return false;
    }

    #endregion InformationNotification

    #region ReceiptNotifications

    public ObservableCollection<NotificationBaseViewModel> ReceiptNotifications { get; private set; }


    /// <summary>
    /// The Equals guard means re-assigning the same total raises no change notification.
    /// </summary>
    public decimal ReceiptTotal
    {
      get
      {
        return _receiptTotal;
      }
      set
      {
        if (value.Equals(_receiptTotal))
        {
          return;
        }
        _receiptTotal = value;
        RaisePropertyChanged(() => ReceiptTotal);
      }
    }

    #endregion ReceiptNotifications

    #region Events Handlers

    /// <summary>
    /// Going inactive closes the dashboard; the setter's guard makes this a no-op when it is
    /// already closed.
    /// </summary>
    public void OnApplicationInactive([NotNull] ApplicationInactiveEvent e)
    {
      PatientDashboardIsOpen = false;
    }

    /// <summary>
    /// Any overlapping popup forces the dashboard closed.
    /// </summary>
    private void OnModalPopupShowing([NotNull] CloseOverlappingPopups activateModalChangeEvent)
    {
      PatientDashboardIsOpen = false;
    }

    private void OnShortcutKeyEvent([NotNull] ShortcutKeyEvent e)
    {
      // F10 toggles only on key-up and only when no popup is open, and it marks the key as
      // handled. The Ctrl+B branch below leaves Handled untouched and does not check key-up.
      if (e.Key == Key.F10 && !e.PopupsOpen && e.IsKeyUp)
      {
        e.Handled = true;
        PatientDashboardIsOpen = !PatientDashboardIsOpen;
      }
      // The modifier test is an exact equality, so Ctrl+Shift+B does not match.
      // BillingNotificationsReadOnly wraps the live billing collection.
      if (e.Modifiers == ModifierKeys.Control && e.Key == Key.B)
      {
        SendAccumulatedAllClaimHeaderCommandExecute(BillingNotificationsReadOnly);
      }
    }

    #endregion Events Handlers

    #region Common methods

    /// <summary>
    /// Computed on each read; RefreshReceiptNotifications raises its change because nothing else
    /// does.
    /// </summary>
    public bool ReceiptTotalVisibility
    {
      get { return ReceiptNotifications != null && ReceiptNotifications.Any(); }
    }

    #endregion Common methods

    #region BillingNotifications

    /// <summary>
    /// Despite its name, this filter selects receipt notifications, not billing ones. CCAM and
    /// patient-restriction workflows are excluded.
    /// </summary>
    private static bool FilterBillingGroup(NotificationBaseViewModel s)
    {
      bool isReceiptNotificationViewmodel = s is ReceiptNotificationViewModel;
      bool isCCAM = s.WorkflowType == WorkflowType.CCAM;
      bool isPatientRestriction = s.WorkflowType == WorkflowType.PatientRestriction;

      return isReceiptNotificationViewmodel && !isCCAM && !isPatientRestriction;
    }

    private void RefreshReceiptNotifications(IEnumerable<NotificationBaseViewModel> addedList, IEnumerable<NotificationBaseViewModel> removedList)
    {
      RefreshObservableNotifications(ReceiptNotifications, FilterBillingGroup, addedList, removedList);
      // The cast assumes the collection holds only ReceiptNotificationViewModel items, which
      // FilterBillingGroup selects; any other item would throw InvalidCastException. An empty
      // group sums to 0.
      ReceiptTotal = ReceiptNotifications.Sum(s => ((ReceiptNotificationViewModel)s).ReceiptAmount);
      RaisePropertyChanged(() => ReceiptTotalVisibility);
    }

    #endregion ReceiptNotifications

    #region BillingNotifications

    public ObservableCollection<NotificationBaseViewModel> BillingNotifications { get; private set; }

    public ReadOnlyObservableCollection<NotificationBaseViewModel> BillingNotificationsReadOnly
    {
      // A new read-only wrapper is created on every read, but each one views the same live
      // BillingNotifications collection.
      get { return new ReadOnlyObservableCollection<NotificationBaseViewModel>(BillingNotifications); }
    }

    public bool HasBillingNotificationCountChanged
    {
      get { return _hasBillingNotificationCountChanged; }
      set
      {
        if (value == _hasBillingNotificationCountChanged)
        {
          return;
        }
        _hasBillingNotificationCountChanged = value;
        RaisePropertyChanged(() => HasBillingNotificationCountChanged);
      }
    }

    public bool DisplayWarningWaitAllWorkflowForBilling
    {
      get { return _displayWarningWaitAllWorkflowForBilling; }
      set
      {
        if (value == _displayWarningWaitAllWorkflowForBilling)
        {
          return;
        }
        _displayWarningWaitAllWorkflowForBilling = value;
        RaisePropertyChanged(() => DisplayWarningWaitAllWorkflowForBilling);
      }
    }

    /// <summary>
    /// Besides the usual count-change rule, this copies the caller's billing wait-warning flag on
    /// every refresh, even when no billing item changed.
    /// </summary>
    private void RefreshBillingNotifications(IEnumerable<NotificationBaseViewModel> addedList, IEnumerable<NotificationBaseViewModel> removedList, bool displayWarningWaitAllWorkflowForBilling)
    {
      int previousCount = BillingNotifications.Count;
      RefreshObservableNotifications(BillingNotifications, FilterAccumulateClaim, addedList, removedList);
      if (!PatientDashboardIsOpen && BillingNotifications.Count != 0)
      {
        HasBillingNotificationCountChanged = BillingNotifications.Count > previousCount || BillingNotifications.Count < previousCount;
      }
      DisplayWarningWaitAllWorkflowForBilling = displayWarningWaitAllWorkflowForBilling;
    }

    /// <summary>
    /// Billing items are those that RefreshBillingNotifications and the accumulated-claims command
    /// act on.
    /// </summary>
    private static bool FilterAccumulateClaim(NotificationBaseViewModel notificationViewModel)
    {
      return notificationViewModel is BillingNotificationViewModel
             && notificationViewModel.WorkflowType != WorkflowType.CCAM && notificationViewModel.WorkflowType != WorkflowType.PatientRestriction;
    }

    #endregion BillingNotifications

    #region Behavior (Command, Event, Display, etc...)

    public Visibility PatientDashboardVisibility
    {
      get
      {
        return _patientDashboardVisibility;
      }
      set
      {
        if (value == _patientDashboardVisibility)
        {
          return;
        }
        _patientDashboardVisibility = value;
        RaisePropertyChanged(() => PatientDashboardVisibility);
      }
    }

    public bool PatientDashboardIsOpen
    {
      get { return _patientDashboardIsOpen; }
      set
      {
        // The guard stops redundant work and breaks re-entry from the toggle event echoing the
        // same value.
        if (value.Equals(_patientDashboardIsOpen))
        {
          return;
        }
        _patientDashboardIsOpen = value;
        RaisePropertyChanged(() => PatientDashboardIsOpen);
        // Records whether this open happened with no notifications at all; the auto-close logic
        // depends on that.
        IsDashboardOpenedEmpty();
        // The handler is detached while publishing so this instance does not treat its own toggle
        // event as external input. It is reattached afterwards so toggles from other instances
        // still reach it.
        EventManager.Unsubscribe<PatientDashboardToggleStateEvent>(HandlePatientDashboardToggleState);
        EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = value });
        EventManager.Subscribe<PatientDashboardToggleStateEvent>(HandlePatientDashboardToggleState);
      }
    }

    /// <summary>
    /// Delays closing an emptied dashboard by about a second.
    /// </summary>
    private readonly DispatcherTimer _closeEmptyDashboardTimer;

    /// <summary>
    /// True only while the dashboard is open and was opened with no notifications. It is cleared as
    /// soon as any notification appears.
    /// </summary>
    private bool _didDashboardOpenedEmpty;

    private void IsDashboardOpenedEmpty()
    {
      // Opening with zero notifications sets it to true; closing always sets it to false.
      _didDashboardOpenedEmpty = PatientDashboardIsOpen && !Notifications.Any();
    }

    private void HandlePatientDashboardToggleState([NotNull] PatientDashboardToggleStateEvent obj)
    {
      PatientDashboardIsOpen = obj.IsOpen;
    }

    #endregion Behavior (Command, Event, Display, etc...)

    #region Methods

    /// <summary>
    /// Auto-close applies only to a dashboard that had notifications and then lost them. The timer
    /// starts even when the dashboard is already closed; its tick then sets false again, which the
    /// setter ignores.
    /// </summary>
    protected override void RefreshDashboardVisibilityStatus()
    {
      if (!Notifications.Any())
      {
        //Close the dashboard if it hasn't been opened with notifications.
        //Don't close it immediately to avoid vibration between the visual open/close for closing an xml message
        if (!_didDashboardOpenedEmpty)
        {
          _closeEmptyDashboardTimer.Start();
        }
      }
      else
      {
        // Notifications arriving before the tick cancel the pending close and clear the
        // opened-empty mark.
        _didDashboardOpenedEmpty = false;
        _closeEmptyDashboardTimer.Stop();
      }
    }

    private void CloseEmptyDashboardTimerTick(object sender, EventArgs e)
    {
      // Stopping first makes the timer fire once per start instead of repeating every second.
      _closeEmptyDashboardTimer.Stop();
      PatientDashboardIsOpen = false;
    }

    /// <summary>
    /// The same added and removed lists go to every group, and each group's filter picks out its
    /// own members. Billing also receives the wait-warning flag.
    /// </summary>
    protected override void RefreshCollections(List<NotificationBaseViewModel> addedNotifications, List<NotificationBaseViewModel> removedNotifications, bool displayWarningWaitAllWorkflowForBilling)
    {
      RefreshReceiptNotifications(addedNotifications, removedNotifications);
      RefreshBillingNotifications(addedNotifications, removedNotifications, displayWarningWaitAllWorkflowForBilling);
      RefreshInformationNotifications(addedNotifications, removedNotifications);
      RefreshVigilanceNotifications(addedNotifications, removedNotifications);
      RefreshQuestionNotifications(addedNotifications, removedNotifications);
    }

    protected override void OrphanUiMessageBoxPostExecution()
    {
      // The question group is rebuilt from scratch, and its most-severe item is re-raised because
      // that getter is computed on read.
      RefreshQuestionNotifications();
      RaisePropertyChanged(() => QuestionMostSevere);
    }

    protected override void OnWorkflowDataViewModelSelectedWorkflowChanged(object sender, EventArgs e)
    {
      // Runs on the UI thread at Normal priority, because the refresh touches bound collections.
      // The collection refresh runs before the base handler, and both are passed null event args.
      Dispatcher.LaunchInUiThread(() =>
      {
        OnWorkflowDataViewModelCollectionChanged(sender, null);
        base.OnWorkflowDataViewModelSelectedWorkflowChanged(sender, null);
      }, DispatcherPriority.Normal);
    }
    /// <summary>
    /// The group collections' change events do not cover the computed most-severe getters, so those
    /// and the collection properties are raised again here.
    /// </summary>
    protected override void WorkflowDataViewModelCollectionChanged()
    {
      RaisePropertyChanged(() => InformationMostSevere);
      RaisePropertyChanged(() => VigilanceMostSevere);
      RaisePropertyChanged(() => ReceiptNotifications);
      RaisePropertyChanged(() => QuestionMostSevere);
      RaisePropertyChanged(() => BillingNotifications);
      RaisePropertyChanged(() => QuestionNotifications);
    }
    #endregion Methods
  }
}
