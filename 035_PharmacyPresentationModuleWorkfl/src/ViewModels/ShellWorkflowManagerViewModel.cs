/*
 * Drives the shell's workflow-manager tab: its visibility, its checked state and the workflow
 * counters shown on the dashboard. The constructor registers the instance with the workflow client
 * controller, whose dashboard callbacks update TotalWorkflowActive on the UI thread. Two event-bus
 * subscriptions feed the tab: list initialization makes it visible, and show/hide events sync its
 * checked state. The command flips the checked state and publishes the new visibility to other
 * listeners.
 */
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Event;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Workflow.ViewModels
{
    /// <summary>
    /// Viewmodel related to the workflow manager
    /// </summary>
    public class ShellWorkflowManagerViewModel : BaseViewModel,
        IDashboardEventProvider
    {
        #region Private Fields

        private bool _isShellTaskManagerTabChecked;
        private Visibility _shellTaskManagerTabVisibility = Visibility.Hidden;
        private int _totalWorkflowActive;
        private int _totalWorkflowIdle;
        private int _totalWorkflowNotification;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ShellWorkflowManagerViewModel(IWorkflowClientController workflowClientController)
        {
            // Registers this instance as a dashboard provider, so the controller can call the
            // IDashboardEventProvider methods below; SubscriptionType reports Dashboard for that
            // registration.
            workflowClientController.SubscribeDashboard(this);
            ShowHideWorkflowListViewCommand = new DelegateCommand(ShowHideWorkflowListView);
                
            // The tab stays hidden until the workflow list reports that it is initialized.
            EventManager.Subscribe<WorkflowListInitializedEvent>
                (InitializeShellTaskManagerTab);

            // Incoming show/hide events only update the checked state; they publish nothing back.
            EventManager.Subscribe<ShowHideWorkflowListViewEvent>
            (UpdateTabVisibility);
        }

        #endregion Public Constructors

        #region Public Properties

        public bool Subscribed { get; set; }

        public SubscriptionType SubscriptionType => SubscriptionType.Dashboard;

        public bool IsShellTaskManagerTabChecked
        {
            get => _isShellTaskManagerTabChecked;
            set
            {
                // Raises PropertyChanged only on a real change, so bindings are not notified
                // twice.
                if (value != _isShellTaskManagerTabChecked)
                {
                    _isShellTaskManagerTabChecked = value;
                    RaisePropertyChanged(() => IsShellTaskManagerTabChecked);
                }
            }
        }

        /// <summary>
        /// Read-only for bindings: it starts Hidden and changes only in
        /// InitializeShellTaskManagerTab, which raises the notification by hand.
        /// </summary>
        public Visibility ShellTaskManagerTabVisibility => _shellTaskManagerTabVisibility;

        /// <summary>
        /// Command to Show/Hide Workflow List View
        /// </summary>
        public DelegateCommand ShowHideWorkflowListViewCommand { get; private set; }

        #endregion Public Properties

        #region Private Methods

        private void UpdateTabVisibility(ShowHideWorkflowListViewEvent e)
        {
            // Goes through the property setter rather than the command, so no
            // WorkflowListViewVisibilityEvent is published in reply to this event.
            IsShellTaskManagerTabChecked = e.IsVisible;
        }
        /// <summary>
        /// Method call when Shell Workflow Manager's visibility is called
        /// </summary>
        private void ShowHideWorkflowListView()
        {
            //flip this flag every time the command is invokved
            _isShellTaskManagerTabChecked = !_isShellTaskManagerTabChecked;
            // The field was written directly, so the notification must be raised here; it fires on
            // every invocation.
            RaisePropertyChanged(() => IsShellTaskManagerTabChecked);

            var workflowListViewVisibilityEvent =
                new WorkflowListViewVisibilityEvent
                {
                    Visible = _isShellTaskManagerTabChecked
                };
            // Listeners receive the state after the flip.
            EventManager.Publish<WorkflowListViewVisibilityEvent>
                (workflowListViewVisibilityEvent);
        }

        private void InitializeShellTaskManagerTab(WorkflowListInitializedEvent instantiateDefaultViewEvent)
        {
            _shellTaskManagerTabVisibility = Visibility.Visible;
            _isShellTaskManagerTabChecked = false; //hide tab by default
            RaisePropertyChanged(() => ShellTaskManagerTabVisibility);
            ShowHideWorkflowListView();
        }

        public int TotalWorkflowActive
        {
            get => _totalWorkflowActive;
            // Written only by the dashboard callbacks in this class.
            private set
            {
                if (_totalWorkflowActive != value)
                {
                    _totalWorkflowActive = value;
                    RaisePropertyChanged(() => TotalWorkflowActive);
                }
            }
        }
        public int TotalWorkflowIdle
        {
            get => _totalWorkflowIdle;
            private set
            {
                if (_totalWorkflowIdle != value)
                {
                    _totalWorkflowIdle = value;
                    RaisePropertyChanged(() => TotalWorkflowIdle);
                }

            }
        }
        public int TotalWorkflowNotification
        {
            get => _totalWorkflowNotification;
            private set
            {
                if (_totalWorkflowNotification != value)
                {
                    _totalWorkflowNotification = value;
                    RaisePropertyChanged(() => TotalWorkflowNotification);
                }
            }
        }

        void IDashboardEventProvider.OnWorkflowItemCollectionUpdated(object sender, List<IWorkflowDataContext> workflowDataContexts)
        {
            // The update is queued through Dispatcher.RunInUiThread at Normal priority, so the
            // bound property changes on the UI thread.
            Dispatcher.RunInUiThread(() =>
            {
                // Counts every workflow except the QA-check, release and machine-stock-adjustment
                // types. For example, 5 items including 2 QA checks and 1 release give 3, and an
                // empty list gives 0.
                TotalWorkflowActive = workflowDataContexts.Count(workflow => workflow.WorkflowType != WorkflowType.PrescriptionQACheck && workflow.WorkflowType != WorkflowType.PrescriptionRelease && workflow.WorkflowType != WorkflowType.MachineStockAdjustment);
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Milestone updates do not change any counter here.
        /// </summary>
        void IDashboardEventProvider.OnMilestoneUpdated(object sender, MilestoneUpdateArgument milestoneUpdateArgument)
        {
        }

        void IDashboardEventProvider.OnWorkflowCreated(object sender, WorkflowCreateEventArgs e)
        {
            Dispatcher.RunInUiThread(() =>
            {
                TotalWorkflowActive = e.WorkflowTotalCount;
            }, DispatcherPriority.Normal);
        }

        void IDashboardEventProvider.OnWorkflowDeleted(object sender, WorkflowDeleteEventArgs e)
        {
            Dispatcher.RunInUiThread(() =>
            {
                // As on creation, the event's total replaces the counter instead of being
                // decremented.
                TotalWorkflowActive = e.WorkflowTotalCount;
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Refresh, notification refresh and persisted-prescription callbacks are empty and leave
        /// the counters unchanged.
        /// </summary>
        void IDashboardEventProvider.OnWorkflowRefresh(object sender, WorkflowRefreshEventArgs e)
        {
        }

        void IDashboardEventProvider.OnWorkflowRefreshNotifications(object sender, WorkflowRefreshEventArgs e)
        {
        }

        void IDashboardEventProvider.OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService)
        {
        }
        #endregion Private Methods
    }
}
