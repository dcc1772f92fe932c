/*
 * Keeps a dashboard's notifications in step with a shared workflow collection and runs batch
 * actions on a group of notifications chosen in the view. Changes to that collection, message
 * boxes raised outside the notification flow, and the closing of those message boxes all lead to a
 * rebuild through BuildNotificationList. That method gathers notifications from the selected
 * workflow, or from every workflow that shares its consultation. RefreshNotificationList compares
 * the rebuilt set with the current one under a lock and hands the added and removed items to
 * virtual hooks that derived dashboards override. Each batch command keeps one notification view
 * model type from the bound selection and passes it to ManageBatchNotifications, which queues one
 * batched request to the workflow client controller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow.Event;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Base class for dashboards. It implements IMessageBoxBatchCommands so that request-data
    /// message boxes can send their button presses back here as batch actions. Derived classes
    /// override the empty virtual hooks to copy the notification diff into their own observable
    /// collections and to update their own visibility state.
    /// </summary>
    public class BaseDashboardViewModel : ContainerViewModel, IMessageBoxBatchCommands
    {
        #region Private Field

        /// <summary>
        /// Shared source of workflow view models. Its SelectedWorkflow backs this class's
        /// SelectedWorkflow property, and its CollectionChanged and SelectedWorkflowChanged events
        /// are subscribed in the constructor. Any dashboard built on the same instance therefore
        /// shares one selection.
        /// </summary>
        private readonly WorkflowDataViewModelCollection _workflowDataViewModelCollection;
        /// <summary>
        /// Queue that ManageBatchNotifications uses to enqueue batch requests to the workflow
        /// client controller instead of calling the controller directly from the command handler.
        /// </summary>
        private readonly QueueableController _notificationController;
        /// <summary>
        /// Backing fields for the batch commands. Each one receives the selection bound from the
        /// view as a read-only observable collection of objects and is exposed through a get-only
        /// property further down. Each field is assigned once in the constructor.
        /// </summary>
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _acceptAllVigilanceCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelAllReceiptCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _printAllReceiptCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _printSameDateRxReceiptCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _sendAccumulatedAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _modifyRxAllBillingCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelRxAllBillingCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _manageAllCancelReasonCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _manageAllRequestAACPriceCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelAllCancelReasonCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _retryAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _modifyRxAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _modifyClinicalServiceAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelRxAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _nextInsurerAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _payCashAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _reversalEditAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _reversalDeleteLocallyAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelReversalModificationsAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _okAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _synchronizePaymentAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _reasonsAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _queuingAllClaimCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _retryAllCommunicationCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _reversalDeleteLocallyAllCommunicationCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelReversalModificationsAllCommunicationCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _okAllCommunicationCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _acceptAllValidationCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _acceptAllErrorCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _applyOptionAllRequestDataCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelAllRequestDataCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _createNewWorkOrderAllRequestDataCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _applyAllRequestDataCommand;
        /// <summary>
        /// This is the only command typed on a plain object. RespondAllRequestDataCommandExecute
        /// expects an object array that carries both the selection and the pressed button.
        /// </summary>
        private readonly DelegateCommand<Object> _respondAllRequestDataCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _printAllCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _printCounsellingSheetAllCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelCounsellingSheetAllCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelPrintAllCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _okAllDisCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _cancelAllDisCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _retryAllDisCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _modifyAllDisCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _continueAllDisCommand;
        private readonly DelegateCommand<ReadOnlyObservableCollection<Object>> _queuingAllDisCommand;
        /// <summary>
        /// Events for message boxes raised outside the notification flow. An entry stays here until
        /// its message box runs the post-execution callback attached in
        /// NonNotificationUiMessageBoxRaised. Until then, every rebuild turns the entry into a
        /// request-data notification.
        /// </summary>
        private readonly List<UIMessageBoxIsRaisedEvent> _orphanUiMessageBoxIsRaisedEvents = new List<UIMessageBoxIsRaisedEvent>();
        /// <summary>
        /// Serializes the rebuild, diff and apply steps of RefreshNotificationList, so concurrent
        /// refreshes change Notifications and SortedNotifications one at a time.
        /// </summary>
        private readonly object _refreshLock = new object();

        #endregion

        #region Constructor & destructor

        /// <summary>
        /// Wires the refresh triggers before creating any command: collection changes, selection
        /// changes, the application-wide workflow-changing event and non-notification message
        /// boxes. The name is passed to the base container view model.
        /// </summary>
        public BaseDashboardViewModel(WorkflowDataViewModelCollection workflowDataViewModelCollection, string name) : base(name)
        {
            _workflowDataViewModelCollection = workflowDataViewModelCollection;
            _workflowDataViewModelCollection.CollectionChanged += OnWorkflowDataViewModelCollectionChanged;
            _workflowDataViewModelCollection.SelectedWorkflowChanged += OnWorkflowDataViewModelSelectedWorkflowChanged;
            // Moves the shared selection to the workflow the application is switching to, through
            // OnCurrentWorkflowChangingEvent.
            EventManager.Subscribe<CurrentWorkflowChangingEvent>(OnCurrentWorkflowChangingEvent);

            // Listen for any UIMessageBoxIsRaised event that come from other than notifications
            EventManager.Subscribe<UIMessageBoxIsRaisedEvent>(NonNotificationUiMessageBoxRaised);

            // One controller per dashboard instance. All batch requests from this class go through
            // it.
            _notificationController = new QueueableController("BaseDashboardViewModel.ManageBatchNotifications");

            // RefreshNotificationList reads both Notifications and SortedNotifications. Both must
            // therefore be non-null before the first refresh. Building SortedNotifications from
            // the empty list makes the two containers start with the same, empty, set of ids.
            Notifications = new List<NotificationBaseViewModel>();
            SortedNotifications = GetSortedNotification(Notifications);

            _printAllReceiptCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(PrintAllReceiptCommandExecute);
            _printSameDateRxReceiptCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(PrintSameDateRxReceiptCommandExecute);
            _cancelAllReceiptCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(CancelAllReceiptCommandExecute);
            // Only this command, the apply-request-data command and the two sign-off commands get
            // a can-execute predicate. The others have none, so they can always execute, and each
            // of them checks for a null selection inside its execute method.
            _acceptAllVigilanceCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(AcceptAllVigilanceCommandExecute, AcceptAllVigilanceCommandCanExecute);
            _cancelReversalModificationsAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(CancelReversalModificationsAllClaimCommandExecute);
            _cancelRxAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(CancelRxAllClaimCommandExecute);
            _modifyRxAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ModifyRxAllClaimCommandExecute);
            _modifyClinicalServiceAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ModifyClinicalServiceAllClaimCommandExecute);
            _nextInsurerAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(NextInsurerAllClaimCommandExecute);
            _okAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(OkAllClaimCommandExecute);
            _payCashAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(PayCashAllClaimCommandExecute);
            _reasonsAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ReasonsAllClaimCommandExecute);
            _retryAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(RetryAllClaimCommandExecute);
            _reversalDeleteLocallyAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ReversalDeleteLocallyAllClaimCommandExecute);
            _reversalEditAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ReversalEditAllClaimCommandExecute);
            _sendAccumulatedAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(SendAccumulatedAllClaimCommandExecute);
            _synchronizePaymentAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(SynchronizePaymentAllClaimCommandExecute);
            _cancelReversalModificationsAllCommunicationCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(CancelReversalModificationsAllCommunicationCommandExecute);
            _okAllCommunicationCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(OkAllCommunicationCommandExecute);
            _reversalDeleteLocallyAllCommunicationCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ReversalDeleteLocallyAllCommunicationCommandExecute);
            _retryAllCommunicationCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(RetryAllCommunicationCommandExecute);
            _acceptAllErrorCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(AcceptAllErrorCommandExecute);
            _acceptAllValidationCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(AcceptAllValidationCommandExecute);

            // Takes an object, not a collection, because the view passes the selection together
            // with the button that was pressed.
            _respondAllRequestDataCommand = new DelegateCommand<Object>(RespondAllRequestDataCommandExecute);
            // Its predicate depends on the first request-data notification's SelectedAction.
            _applyAllRequestDataCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ApplyAllRequestDataCommandExecute, ApplyAllRequestDataCommandCanExecute);
            _cancelAllRequestDataCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(CancelAllRequestDataCommandExecute);
            _createNewWorkOrderAllRequestDataCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(CreateNewWorkOrderAllRequestDataCommandExecute);
            _applyOptionAllRequestDataCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ApplyOptionAllRequestDataCommandExecute);
            _printAllCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(PrintAllCommandExecute);
            _cancelPrintAllCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(CancelPrintAllCommandExecute);
            _printCounsellingSheetAllCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(PrintCounsellingSheetAllCommandExecute);
            _cancelCounsellingSheetAllCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(CancelCounsellingSheetAllCommandExecute);
            _okAllDisCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(OkAllDisCommandExecute);
            _cancelAllDisCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(CancelAllDisCommandExecute);
            _retryAllDisCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(RetryAllDisCommandExecute);
            _modifyAllDisCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ModifyAllDisCommandExecute);
            _queuingAllDisCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(QueuingAllDisCommandExecute);
            _cancelRxAllBillingCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(CancelRxAllBillingCommandExecute);
            _modifyRxAllBillingCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(ModifyRxAllBillingCommandExecute);
            _cancelAllCancelReasonCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(CancelAllCancelReasonCommandExecute);
            _manageAllCancelReasonCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(ManageAllCancelReasonCommandExecute);
            _manageAllRequestAACPriceCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(ManageAllRequestAACPriceCommandExecute);
            _continueAllDisCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ContinueAllDisCommandExecute);
            _queuingAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(QueuingAllClaimCommandExecute);
            // These three commands use auto-properties with private setters instead of backing
            // fields. Otherwise they are built the same way as the others, and the two sign-off
            // commands carry role-based predicates.
            SignOffAllMissingRxEntryValidationCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(SignOffAllMissingRxEntryValidationCommandExecute, SignOffAllMissingRxEntryValidationCommandCanExecute);
            SignOffAllMissingContentContainerValidationCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(SignOffAllMissingContentContainerValidationCommandExecute, SignOffAllMissingContentContainerValidationCommandCanExecute);
            ConfirmInitialMeetingAllClaimCommand = new DelegateCommand<ReadOnlyObservableCollection<Object>>(ConfirmInitialMeetingAllClaimCommandExecute);

        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Handler for the shared collection's CollectionChanged. It refreshes first, then points
        /// the request-data message boxes at this class, and then calls the derived hook, so the
        /// hook sees an up-to-date list and wired handlers.
        /// </summary>
        protected void OnWorkflowDataViewModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Need to keep the notifications view model list up to date when the collection is changed.
            RefreshNotificationList();

            // Need to assign the batch commands handler after a notifications list refresh, because RefreshNotificationList is responsible for the Notification creation
            foreach (var uiMessageBoxViewModel in Notifications.OfType<RequestDataNotificationViewModel>().Where(vm => vm.MessageBoxViewModel != null).Select(vm => vm.MessageBoxViewModel))
            {
                // Only request-data notifications with a non-null MessageBoxViewModel are touched.
                // This includes the notifications built from orphan message boxes, whose
                // MessageBoxViewModel is the raised box itself.
                uiMessageBoxViewModel.BatchCommandsHandler = this;
            }

            // Runs last, after the notification containers and the batch handlers are current.
            WorkflowDataViewModelCollectionChanged();
        }

        /// <summary>
        /// Empty by default. Override it to react after a refresh caused by a collection change.
        /// </summary>
        protected virtual void WorkflowDataViewModelCollectionChanged()
        {
        }

        /// <summary>
        /// SelectedWorkflow is stored in the shared collection, so its change notification has to
        /// be raised here for bindings. This handler does not rebuild the notification list itself.
        /// </summary>
        protected virtual void OnWorkflowDataViewModelSelectedWorkflowChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => SelectedWorkflow);
            RaisePropertyChanged(() => IsAnyPatientInContext);
        }

        /// <summary>
        /// Maps the application-wide workflow change onto the shared selection. A null new workflow
        /// only clears IsSelected on the current selection and leaves SelectedWorkflow assigned. A
        /// new workflow that the collection cannot find by InstanceId is ignored, and the selection
        /// stays as it was.
        /// </summary>
        void OnCurrentWorkflowChangingEvent(CurrentWorkflowChangingEvent currentWorkflowChangingEvent)
        {
            if (currentWorkflowChangingEvent.NewWorkflow == null)
            {
                if (SelectedWorkflow != null)
                    SelectedWorkflow.IsSelected = false;

                return;
            }

            // Lookup is by InstanceId. A workflow that has not been added to the collection yet
            // returns null, which ends the handler early.
            var newWorkflowDataViewModel = _workflowDataViewModelCollection.FindWorkflow(currentWorkflowChangingEvent.NewWorkflow.InstanceId);
            if (newWorkflowDataViewModel == null) return;

            // The setter writes through to the shared collection, and the collection raises
            // SelectedWorkflowChanged for its subscribers.
            SelectedWorkflow = newWorkflowDataViewModel;
        }

        #region Handle Messabox which is not a notification

        /// <summary>
        /// Registers a message box raised outside the notification flow so that it shows up on the
        /// dashboard as a notification. The close callback is attached before the event is stored.
        /// The refresh runs last, so BuildNotificationList already sees the new entry.
        /// </summary>
        private void NonNotificationUiMessageBoxRaised(UIMessageBoxIsRaisedEvent uiMessageBoxIsRaisedEvent)
        {
            // Retrieve the MessageBoxViewModel of the event
            var messageBox = uiMessageBoxIsRaisedEvent.MessageBox;

            // Handle the ClosePostExecution to remove the event from the _orphanUiMessageBoxIsRaisedEvents list, and refresh the notification list
            messageBox.PostExecutionCallBack += messageBox1 =>
            {
                // The lambda captures the event, not the message box, so the exact list entry can
                // be removed later. The message box argument it receives is ignored.
                OrphanUiMessageBoxPostExecutionCallBack(uiMessageBoxIsRaisedEvent);
            };

            // Add the orphan event to the list
            _orphanUiMessageBoxIsRaisedEvents.Add(uiMessageBoxIsRaisedEvent);

            // Refresh the Notification list
            RefreshNotificationList();
        }

        /// <summary>
        /// Post execution of the messagebox button pressed action : Refresh the notification list
        /// </summary>
        private void OrphanUiMessageBoxPostExecutionCallBack(UIMessageBoxIsRaisedEvent uiMessageBoxIsRaisedEvent)
        {
            // The entry is removed before the rebuild, so the rebuild no longer produces a
            // notification for this message box.
            _orphanUiMessageBoxIsRaisedEvents.Remove(uiMessageBoxIsRaisedEvent);

            // Unlike RefreshNotificationList, this path replaces Notifications with the rebuilt
            // values outright. It does not take the lock, does not touch SortedNotifications, does
            // not call RefreshCollections, and ignores the warning flag.
            bool displayWarningWaitAllWorkflowForBilling;

            // Refresh the Notification list
            Notifications = BuildNotificationList(out displayWarningWaitAllWorkflowForBilling).Values.ToList();

            // Derived-class hook, run after an orphan message box has closed and the list has been
            // rebuilt.
            OrphanUiMessageBoxPostExecution();
        }

        /// <summary>
        /// Empty by default. Override it to update derived collections after an orphan message box
        /// closes.
        /// </summary>
        protected virtual void OrphanUiMessageBoxPostExecution()
        {
        }

        /// <summary>
        /// Keys each notification by its Notification.NotificationId. ToDictionary throws if two
        /// notifications share an id. The empty list passed in the constructor yields an empty
        /// dictionary.
        /// </summary>
        private static SortedDictionary<Guid, NotificationBaseViewModel> GetSortedNotification(IEnumerable<NotificationBaseViewModel> notifications)
        {
            return new SortedDictionary<Guid, NotificationBaseViewModel>(notifications.ToDictionary(n => n.Notification.NotificationId));
        }

        #endregion Handle Messabox which is not a notification

        #endregion

        #region Public properties
        /// <summary>
        /// Always returns true. Its change notification is raised on every selection change, but
        /// the value does not depend on the selection.
        /// </summary>
        public bool IsAnyPatientInContext
        {
            get { return true; }
        }

        /// <summary>
        /// Flat list of the current notifications. RefreshNotificationList applies the same
        /// removals and additions here and to SortedNotifications, so both hold the same ids after
        /// a refresh.
        /// </summary>
        public IList<NotificationBaseViewModel> Notifications { get; set; }

        // Notifications indexed by their notification id
        public SortedDictionary<Guid, NotificationBaseViewModel> SortedNotifications { get; set; }

        /// <summary>
        /// A pass-through to the shared collection. Reading returns its SelectedWorkflow, which may
        /// be null, and writing sets it there.
        /// </summary>
        public WorkflowDataViewModel SelectedWorkflow
        {
            get { return _workflowDataViewModelCollection.SelectedWorkflow; }
            set { _workflowDataViewModelCollection.SelectedWorkflow = value; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds the full set of notifications to show, keyed by id, from the current selection.
        /// With no selected workflow the result is empty, even when orphan message boxes are
        /// pending. Otherwise the orphan message boxes are added first. Then come either the
        /// selected workflow's own notifications, when it has no consultation, or those of every
        /// workflow that shares its consultation's UniqueId. The out flag can become true only in
        /// the consultation case.
        /// </summary>
        private SortedDictionary<Guid, NotificationBaseViewModel> BuildNotificationList(out bool displayWarningWaitAllWorkflowForBilling)
        {
            displayWarningWaitAllWorkflowForBilling = false;
            var parentWorkflow = SelectedWorkflow;
            if (parentWorkflow == null)
            {
                return new SortedDictionary<Guid, NotificationBaseViewModel>();
            }

            var notificationList = new SortedDictionary<Guid, NotificationBaseViewModel>();

            // Add the Notification corresponding to the UiMessageBox that have been raised almost manually, for example in a callback
            foreach (var uiMessageBoxIsRaisedEvent in _orphanUiMessageBoxIsRaisedEvents)
            {
                // Orphans whose workflow is no longer in the collection are skipped. They stay in
                // the orphan list until their message box callback runs.
                var workflow = _workflowDataViewModelCollection.FindWorkflow(uiMessageBoxIsRaisedEvent.WorkflowInstanceID);
                if (workflow == null) continue;

                // A new Guid is generated on every build, so an orphan notification gets a
                // different id each time. The diff in RefreshNotificationList therefore sees it as
                // removed and added again on every refresh.
                var uiNotificationId = Guid.NewGuid();
                // The built notification is marked MustManageNotification and carries the raised
                // message box and its workflow. The request-data batch commands can then answer it
                // through MessageBoxViewModel like any other request.
                notificationList.Add(uiNotificationId,
                    new RequestDataNotificationViewModel(new WorkflowNotification { NotificationId = uiNotificationId, MustManageNotification = true }, null, workflow.GetCurrentWorkflowContext())
                    {
                        MessageBoxViewModel = uiMessageBoxIsRaisedEvent.MessageBox,
                        ParentWorkFlow = workflow
                    });
            }

            // No Patient selected
            if (parentWorkflow.Consultation == null)
            {
                // Without a consultation, only the selected workflow contributes notifications,
                // alongside any orphans. SortedDictionary.Add throws if an id is already present.
                foreach (var notification in parentWorkflow.Notifications)
                {
                    // ParentWorkFlow is reassigned on every build, so it points to the workflow
                    // the notification was read from in this build.
                    notification.ParentWorkFlow = parentWorkflow;
                    notificationList.Add(notification.NotificationId, notification);
                }
                return notificationList;
            }

            // The matching workflows include the selected one, because its consultation matches
            // its own UniqueId. For example, three open workflows on the same consultation
            // contribute the notifications of all three. Workflows without a consultation are
            // excluded by the null check.
            var childWorkflows = _workflowDataViewModelCollection.Where(s => s.Consultation != null && s.Consultation.UniqueId == parentWorkflow.Consultation.UniqueId).ToList();

            foreach (var childWorkflow in childWorkflows)
            {
                foreach (var notification in childWorkflow.Notifications)
                {
                    notification.ParentWorkFlow = childWorkflow;
                    // Every notification from every matching workflow is added by its own id. An
                    // id that appears twice makes Add throw.
                    notificationList.Add(notification.NotificationId, notification);
                }
            }

            // Check if required warning should be displayed
            displayWarningWaitAllWorkflowForBilling = childWorkflows.IsDisplayWarningWaitAllWorkflowForBilling();

            return notificationList;
        }

        #endregion

        #region Manage Notification Commands

        /// <summary>
        /// Sends one batched manage request for the given notifications and action. When
        /// isDetailOpen is true, each view model gets IsDetailOpen set and
        /// TryRemoveNotificationWithoutManaging called on it before anything is queued. The request
        /// list is projected inside the lambda, so it is evaluated when the controller invokes the
        /// lambda, not at enqueue time. An empty list queues nothing.
        /// </summary>
        public void ManageBatchNotifications<TViewModel>(WorkflowNotificationAction action, List<TViewModel> notificationViewModels, bool isDetailOpen = true, Dictionary<Guid, WorkflowMessage> responses = null) where TViewModel : NotificationBaseViewModel
        {
            if (isDetailOpen)
            {
                // The flag and the removal call are applied to every view model in the list before
                // the request is queued.
                foreach (var notification in notificationViewModels)
                {
                    notification.IsDetailOpen = true;
                    notification.TryRemoveNotificationWithoutManaging();
                }
            }

            // Skipping the empty case means a selection that held none of the expected type sends
            // no request at all.
            if (notificationViewModels.Count > 0)
            {
                _notificationController.Enqueue(() =>
                {
                    // When responses is given, each notification's message is looked up by
                    // NotificationId, so every notification needs an entry or the indexer throws
                    // KeyNotFoundException. When responses is null, null is passed for every
                    // notification.
                    _workflowDataViewModelCollection.WorkflowClientController.ManageBatchNotifications(notificationViewModels.Select(notification => notification.GetWorkflowManageNotificationRequest(action, responses == null ? null : responses[notification.NotificationId])).ToList());
                }, false);
            }
        }

        #region AcceptAll Vigilance Command
        /// <summary>
        /// Bound by the view to accept every selected vigilance alert at once. Its enabled state
        /// comes from AcceptAllVigilanceCommandCanExecute.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> AcceptAllVigilanceCommand
        {
            get
            {
                return _acceptAllVigilanceCommand;
            }
        }

        /// <summary>
        /// Enabled only if the current user can sign off every vigilance alert in the selection. A
        /// null selection disables the command. A selection without vigilance alerts enables it,
        /// because All over an empty list is true.
        /// </summary>
        private bool AcceptAllVigilanceCommandCanExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return false;

            return notifications.OfType<AlertDURVigilanceViewModel>().ToList().All(notification =>
            {
                // The allowed roles per severity: Advisory allows only Pharmacist; Important also
                // allows PharmacyTechnician; Critical also allows SupportStaff; any other severity
                // passes. For example, a technician who selects one Important and one Advisory
                // alert is refused because of the Advisory one.
                switch (notification.Severity)
                {
                    case Infrastructure.DataContract.Enum.VigilanceBlockingAlertLevel.Advisory:
                        return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(
                                    Infrastructure.DataContract.Enum.RoleAccessSignoff.Pharmacist);
                    case Infrastructure.DataContract.Enum.VigilanceBlockingAlertLevel.Important:
                        return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(
                                    Infrastructure.DataContract.Enum.RoleAccessSignoff.Pharmacist) ||
                               ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(
                                    Infrastructure.DataContract.Enum.RoleAccessSignoff.PharmacyTechnician);
                    case Infrastructure.DataContract.Enum.VigilanceBlockingAlertLevel.Critical:
                        return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(
                                    Infrastructure.DataContract.Enum.RoleAccessSignoff.Pharmacist) ||
                               ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(
                                    Infrastructure.DataContract.Enum.RoleAccessSignoff.PharmacyTechnician) ||
                               ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(
                                    Infrastructure.DataContract.Enum.RoleAccessSignoff.SupportStaff);

                    default:
                        return true;
                }
            });
        }

        /// <summary>
        /// Sends Run for the selected vigilance alerts. Other selected item types are dropped by
        /// OfType.
        /// </summary>
        private void AcceptAllVigilanceCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<AlertDURVigilanceViewModel>().ToList();
            // isDetailOpen is false, so the alerts are not marked open and
            // TryRemoveNotificationWithoutManaging is not called before the request is queued.
            ManageBatchNotifications<AlertDURVigilanceViewModel>(WorkflowNotificationAction.Run, notificationViewModels, false); 
        }
        #endregion

        #region Cancel All Receipt Command
		
        /// <summary>
        /// Bound to the button that cancels every selected receipt notification.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelAllReceiptCommand
        {
            get
            {
                return _cancelAllReceiptCommand;
            }
        }

        /// <summary>
        /// Sends CancelReceiptAndTransaction for every selected receipt notification, marking each
        /// one open first.
        /// </summary>
        private void CancelAllReceiptCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ReceiptNotificationViewModel>().ToList();
            ManageBatchNotifications<ReceiptNotificationViewModel>(WorkflowNotificationAction.CancelReceiptAndTransaction, notificationViewModels, true);
        }
        #endregion

        #region Print All Receipt Event

        /// <summary>
        /// Bound to the button that prints every selected receipt.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> PrintAllReceiptCommand
        {
            get
            {
                return _printAllReceiptCommand;
            }
        }

        /// <summary>
        /// Queues GetLastReceiptAndPrint for the selected receipts. It then also publishes one
        /// PrintReceiptEvent per patient, carrying prescription service contracts whose only value
        /// is the UniqueId.
        /// </summary>
        private void PrintAllReceiptCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ReceiptNotificationViewModel>().ToList();
            ManageBatchNotifications<ReceiptNotificationViewModel>(WorkflowNotificationAction.GetLastReceiptAndPrint, notificationViewModels, true);

            // Each receipt becomes a pair of PatientUniqueId and PrescriptionServiceUniqueId, read
            // while the view models are still at hand.
            var prescriptionServices = notificationViewModels
                .Select(vm => new KeyValuePair<Guid, Guid>(vm.PatientUniqueId, vm.PrescriptionServiceUniqueId))
                .ToList();

            // With an empty selection there is nothing to group, so no event is published.
            if (prescriptionServices.Any())
            {
                // Grouping by patient: receipts (P1,S1), (P1,S2) and (P2,S3) publish two events,
                // one with S1 and S2 and one with S3.
                var patients = prescriptionServices.GroupBy(ps => ps.Key);
                foreach (var patient in patients)
                {
                    EventManager.Publish(new PrintReceiptEvent
                    {
                        PatientUniqueId = patient.Key,
                        PrescriptionServices = patient.Select<KeyValuePair<Guid, Guid>, PrescriptionServiceDataContract>(ps => new PrescriptionServiceDataContract
                        {
                            PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                            {
                                UniqueId = ps.Value
                            }
                        }).ToList()
                    });
                }
            }
        }

        #endregion

        #region Print All Same Date Rx Receipt Event
        /// <summary>
        /// Bound to the button that prints receipts for same-date prescriptions.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> PrintSameDateRxReceiptCommand
        {
            get
            {
                return _printSameDateRxReceiptCommand;
            }
        }
		
		
        /// <summary>
        /// Follows the print-all path but uses the default isDetailOpen of true, and sets
        /// IsPrintingSameDateRx on each published event.
        /// </summary>
        private void PrintSameDateRxReceiptCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ReceiptNotificationViewModel>().ToList();
            ManageBatchNotifications(WorkflowNotificationAction.GetLastReceiptAndPrint, notificationViewModels);

            var prescriptionServices = notificationViewModels
                .Select(vm => new KeyValuePair<Guid, Guid>(vm.PatientUniqueId, vm.PrescriptionServiceUniqueId))
                .ToList();

            if (prescriptionServices.Any())
            {
                // Same per-patient grouping as PrintAllReceiptCommandExecute: one event per
                // distinct PatientUniqueId.
                var patients = prescriptionServices.GroupBy(ps => ps.Key);
                foreach (var patient in patients)
                {
                    EventManager.Publish(new PrintReceiptEvent
                    {
                        PatientUniqueId = patient.Key,
                        PrescriptionServices = patient.Select(ps => new PrescriptionServiceDataContract
                        {
                            PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                            {
                                UniqueId = ps.Value
                            }
                        }).ToList(),
                        IsPrintingSameDateRx = true
                    });
                }
            }
        }
        #endregion

        #region Send Accumulate All Claim Command
        /// <summary>
        /// Bound to the button that sends accumulated transactions for the selected billing
        /// notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> SendAccumulatedAllClaimCommand
        {
            get
            {
                return _sendAccumulatedAllClaimCommand;
            }
        }

        /// <summary>
        /// Sends ResendAccumulatedTransactions for every selected billing notification.
        /// </summary>
        private void SendAccumulatedAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<BillingNotificationViewModel>().ToList();
            ManageBatchNotifications<BillingNotificationViewModel>(WorkflowNotificationAction.ResendAccumulatedTransactions, notificationViewModels, true);
        }
        #endregion

        #region Modify Rx All Billing Command
        /// <summary>
        /// Bound to the button that modifies the prescription behind each selected billing
        /// notification.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ModifyRxAllBillingCommand
        {
            get
            {
                return _modifyRxAllBillingCommand;
            }
        }

        /// <summary>
        /// Sends ModifyOldTransaction for the selected billing notifications, the same action the
        /// claim and clinical-service modify commands send.
        /// </summary>
        private void ModifyRxAllBillingCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<BillingNotificationViewModel>().ToList();
            ManageBatchNotifications<BillingNotificationViewModel>(WorkflowNotificationAction.ModifyOldTransaction, notificationViewModels, true);
        }
        #endregion

        #region Cancel Rx All Billing Command
        /// <summary>
        /// Bound to the button that cancels the prescription for selected billing notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelRxAllBillingCommand
        {
            get
            {
                return _cancelRxAllBillingCommand;
            }
        }

        /// <summary>
        /// Only billing notifications with DisplayCancelRx set are cancelled. The others stay on
        /// the dashboard untouched. If none qualify, the list is empty and ManageBatchNotifications
        /// queues nothing.
        /// </summary>
        private void CancelRxAllBillingCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<BillingNotificationViewModel>().ToList();

            // The Any check only skips the filter for an empty list. Filtering an empty list would
            // give the same empty result.
            if (notificationViewModels.Any())
            {
                notificationViewModels = notificationViewModels.Where(item => item.DisplayCancelRx).ToList();
            }

            ManageBatchNotifications<BillingNotificationViewModel>(WorkflowNotificationAction.CancelTransaction, notificationViewModels, true);
        }
        #endregion

        #region Manage Cancel Reason All Command
        /// <summary>
        /// Its execute method, ManageAllCancelReasonCommandExecute, is defined after the AAC price
        /// command.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ManageAllCancelReasonCommand
        {
            get
            {
                return _manageAllCancelReasonCommand;
            }
        }
        #endregion

        #region Manage Request AAC Price Command
        /// <summary>
        /// Bound to the button that handles every selected AAC price request.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ManageAllRequestAACPriceCommand
        {
            get
            {
                return _manageAllRequestAACPriceCommand;
            }
        }

        /// <summary>
        /// Queues no workflow request here. Instead it subscribes each selected notification's
        /// OnCloseRequestAACPrice to CloseRequestAACPriceEvent, then publishes one
        /// ShowRequestAACPriceEvent for the batch.
        /// </summary>
        private void ManageAllRequestAACPriceCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<RequestAACPriceNotificationViewModel>().ToList();

            foreach (RequestAACPriceNotificationViewModel notificationViewModel in notificationViewModels)
            {
                EventManager.Subscribe<CloseRequestAACPriceEvent>(notificationViewModel.OnCloseRequestAACPrice);
            }

            // One view is requested for the whole batch, using the product pack of the first
            // selected notification.
            EventManager.Publish(new ShowRequestAACPriceEvent { ProductPack =  notificationViewModels.First().AACPriceNotification.ProductPack });
        }
        #endregion

        #region Manage Cancel Reason All Command
        /// <summary>
        /// Queues no workflow request directly. It subscribes each selected cancel-reason
        /// notification to CloseCancelReasonEvent, then publishes one ShowCancelReasonEvent for the
        /// batch.
        /// </summary>
        private void ManageAllCancelReasonCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;

            var cancelReasonViewModels = notifications.OfType<CancelReasonNotificationViewModel>().ToList();

            foreach (CancelReasonNotificationViewModel viewModel in cancelReasonViewModels)
            {
                // When cancel reason view is closed ...
                EventManager.Subscribe<CloseCancelReasonEvent>(viewModel.OnCloseCancelReasonEvent);
            }

            // The cancel reason type comes from the first notification's WorkflowType, through
            // ShowCancelReasonEvent.CancelReasonTypeByWorkflowType, and applies to the whole
            // batch.
            EventManager.Publish(new ShowCancelReasonEvent()
            {
                CancelReasonType = ShowCancelReasonEvent.CancelReasonTypeByWorkflowType(cancelReasonViewModels.First().WorkflowType)
            });
        }
        #endregion

        #region Cancel All Cancel Reason Command
        /// <summary>
        /// Bound to the button that declines every selected cancel-reason request at once.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelAllCancelReasonCommand
        {
            get
            {
                return _cancelAllCancelReasonCommand;
            }
        }
        /// <summary>
        /// Answers every selected cancel-reason notification with a message whose data has Cancel
        /// set to true. It then queues SendCancelReasonResponse without marking the notifications
        /// open.
        /// </summary>
        private void CancelAllCancelReasonCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<CancelReasonNotificationViewModel>().ToList();

            Dictionary<Guid, WorkflowMessage> responses = new Dictionary<Guid, WorkflowMessage>();
            // A single WorkflowMessage instance is shared by every entry in the responses
            // dictionary.
            var cancelReasonResponseDataContract = new WorkflowMessage<CancelReasonResponseDataContract>
            {
                Data = new CancelReasonResponseDataContract { Cancel = true }
            };

            foreach (var viewModel in notificationViewModels)
            {
                // Every notification gets an entry, which the lookup in ManageBatchNotifications
                // requires. Dictionary.Add throws on a repeated NotificationId.
                responses.Add(viewModel.NotificationId, cancelReasonResponseDataContract);
            }

            ManageBatchNotifications(WorkflowNotificationAction.SendCancelReasonResponse, notificationViewModels, false, responses);
        }
        #endregion

        #region Retry All Claim Command
        /// <summary>
        /// Bound to the button that retries every selected claim.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> RetryAllClaimCommand
        {
            get
            {
                return _retryAllClaimCommand;
            }
        }

        /// <summary>
        /// Sends RetryTransaction for the selected claim notifications. Items of other types in the
        /// selection are dropped by OfType.
        /// </summary>
        private void RetryAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.RetryTransaction, notificationViewModels, true);
        }
        #endregion

        #region Modify Rx All Claim Command
        /// <summary>
        /// Bound to the button that modifies the prescription behind each selected claim.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ModifyRxAllClaimCommand
        {
            get
            {
                return _modifyRxAllClaimCommand;
            }
        }


        /// <summary>
        /// Sends ModifyOldTransaction for the selected claims, marking each one open before
        /// queuing.
        /// </summary>
        private void ModifyRxAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.ModifyOldTransaction, notificationViewModels, true);
        }
        #endregion

        #region Modify Rx All Claim Command
        /// <summary>
        /// Bound to the button that modifies the clinical service behind each selected claim.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ModifyClinicalServiceAllClaimCommand
        {
            get
            {
                return _modifyClinicalServiceAllClaimCommand;
            }
        }


        /// <summary>
        /// Identical to ModifyRxAllClaimCommandExecute: same type filter, same ModifyOldTransaction
        /// action, same isDetailOpen. Only the binding that triggers it differs.
        /// </summary>
        private void ModifyClinicalServiceAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.ModifyOldTransaction, notificationViewModels, true);
        }
        #endregion

        #region Cancel Rx All Claim Command
        /// <summary>
        /// Bound to the button that cancels the prescription for selected claims.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelRxAllClaimCommand
        {
            get
            {
                return _cancelRxAllClaimCommand;
            }
        }

        /// <summary>
        /// Only claim notifications with DisplayCancelRx set are cancelled. If none qualify,
        /// nothing is queued.
        /// </summary>
        private void CancelRxAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();

            if (notificationViewModels.Any())
            {
                notificationViewModels = notificationViewModels.Where(item => item.DisplayCancelRx).ToList();
            }

            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.CancelTransaction, notificationViewModels, true);
        }
        #endregion

        #region Next Insurer All Claim Command
        /// <summary>
        /// Bound to the button that sends each selected claim to the next insurer.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> NextInsurerAllClaimCommand
        {
            get
            {
                return _nextInsurerAllClaimCommand;
            }
        }

        /// <summary>
        /// Sends SendNextInsurerTransactionClaim for every selected claim notification.
        /// </summary>
        private void NextInsurerAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.SendNextInsurerTransactionClaim, notificationViewModels, true);
        }
        #endregion

        #region Pay Cash All Claim Command
        /// <summary>
        /// Bound to the pay-cash button for the selected claims.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> PayCashAllClaimCommand
        {
            get
            {
                return _payCashAllClaimCommand;
            }
        }

        /// <summary>
        /// The pay-cash button maps to the CancelTransactionClaimResponse action for each selected
        /// claim.
        /// </summary>
        private void PayCashAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.CancelTransactionClaimResponse, notificationViewModels, true);
        }
        #endregion

        #region Reversal Edit All Claim Command
        /// <summary>
        /// Bound to the button that edits the selected claims before their reversal.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ReversalEditAllClaimCommand
        {
            get
            {
                return _reversalEditAllClaimCommand;
            }
        }

        /// <summary>
        /// Sends EditTransactionBeforeReversal for every selected claim notification.
        /// </summary>
        private void ReversalEditAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.EditTransactionBeforeReversal, notificationViewModels, true);
        }
        #endregion

        #region Reversal Delete Locally All Claim Command
        /// <summary>
        /// Bound to the button that deletes the selected claims locally before reversal.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ReversalDeleteLocallyAllClaimCommand
        {
            get
            {
                return _reversalDeleteLocallyAllClaimCommand;
            }
        }

        /// <summary>
        /// Sends DeleteTransactionBeforeReversalLocally. The communication variant sends the same
        /// action for communication notifications.
        /// </summary>
        private void ReversalDeleteLocallyAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.DeleteTransactionBeforeReversalLocally, notificationViewModels, true);
        }
        #endregion

        #region Cancel Reversal Modifications All Claim Command
        /// <summary>
        /// Bound to the button that discards reversal modifications on the selected claims.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelReversalModificationsAllClaimCommand
        {
            get
            {
                return _cancelReversalModificationsAllClaimCommand;
            }
        }

        /// <summary>
        /// Sends CancelModificationOnTransaction for every selected claim notification.
        /// </summary>
        private void CancelReversalModificationsAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.CancelModificationOnTransaction, notificationViewModels, true);
        }
        #endregion

        #region Ok All Claim Command
        /// <summary>
        /// Bound to the OK button for the selected claims.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> OkAllClaimCommand
        {
            get
            {
                return _okAllClaimCommand;
            }
        }

        /// <summary>
        /// OK maps to the generic Run action, as it does for communication, validation, error and
        /// DIS notifications.
        /// </summary>
        private void OkAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.Run, notificationViewModels, true);
        }
        #endregion

        #region Synchronize Payment All Claim Command
        /// <summary>
        /// Bound to the button that synchronizes payment for the selected claims.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> SynchronizePaymentAllClaimCommand
        {
            get
            {
                return _synchronizePaymentAllClaimCommand;
            }
        }

        /// <summary>
        /// Sends SynchronizeTransactionPayment for every selected claim notification.
        /// </summary>
        private void SynchronizePaymentAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.SynchronizeTransactionPayment, notificationViewModels, true);
        }
        #endregion

        #region Reasons All Claim Command
        /// <summary>
        /// Bound to the reasons button for the selected claims.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ReasonsAllClaimCommand
        {
            get
            {
                return _reasonsAllClaimCommand;
            }
        }

        /// <summary>
        /// The reasons button maps to GetMultipleMonograph for the selected claims.
        /// </summary>
        private void ReasonsAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.GetMultipleMonograph, notificationViewModels, true);
        }
        #endregion

        #region Queuing All Claim Command
        /// <summary>
        /// Bound to the button that queues the selected claims.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> QueuingAllClaimCommand
        {
            get
            {
                return _queuingAllClaimCommand;
            }
        }

        /// <summary>
        /// Sends the Queuing action for the selected claims. The DIS queuing command sends the same
        /// action.
        /// </summary>
        private void QueuingAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.Queuing, notificationViewModels, true);
        }
        #endregion

        #region Confirm Initial Meeting Claim Command

        /// <summary>
        /// Assigned once in the constructor. The private setter keeps it fixed for bindings.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ConfirmInitialMeetingAllClaimCommand { get; private set; }

        /// <summary>
        /// Sends ConfirmInitialMeetingAllClaim for every selected claim notification, marking each
        /// one open first.
        /// </summary>
        private void ConfirmInitialMeetingAllClaimCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ClaimNotificationViewModel>().ToList();
            ManageBatchNotifications<ClaimNotificationViewModel>(WorkflowNotificationAction.ConfirmInitialMeetingAllClaim, notificationViewModels, true);
        }
        #endregion

        #region Retry All Communication Command
        /// <summary>
        /// Bound to the button that retries every selected communication.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> RetryAllCommunicationCommand
        {
            get
            {
                return _retryAllCommunicationCommand;
            }
        }

        /// <summary>
        /// Uses the same action as the claim retry command, but keeps only
        /// CommunicationNotificationViewModel items from the selection.
        /// </summary>
        private void RetryAllCommunicationCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<CommunicationNotificationViewModel>().ToList();
            ManageBatchNotifications<CommunicationNotificationViewModel>(WorkflowNotificationAction.RetryTransaction, notificationViewModels, true);
        }
        #endregion

        #region Reversal Delete Locally All Communication Command
        /// <summary>
        /// Bound to the button that deletes the selected communications locally before reversal.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ReversalDeleteLocallyAllCommunicationCommand
        {
            get
            {
                return _reversalDeleteLocallyAllCommunicationCommand;
            }
        }

        /// <summary>
        /// Sends DeleteTransactionBeforeReversalLocally for the selected communication
        /// notifications.
        /// </summary>
        private void ReversalDeleteLocallyAllCommunicationCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<CommunicationNotificationViewModel>().ToList();
            ManageBatchNotifications<CommunicationNotificationViewModel>(WorkflowNotificationAction.DeleteTransactionBeforeReversalLocally, notificationViewModels, true);
        }
        #endregion

        #region Cancel Reversal Modifications All Communication Command
        /// <summary>
        /// Bound to the button that discards reversal modifications on the selected communications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelReversalModificationsAllCommunicationCommand
        {
            get
            {
                return _cancelReversalModificationsAllCommunicationCommand;
            }
        }

        /// <summary>
        /// Sends CancelModificationOnTransaction for the selected communication notifications.
        /// </summary>
        private void CancelReversalModificationsAllCommunicationCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<CommunicationNotificationViewModel>().ToList();
            ManageBatchNotifications<CommunicationNotificationViewModel>(WorkflowNotificationAction.CancelModificationOnTransaction, notificationViewModels, true);
        }
        #endregion

        #region Ok All Communication Command

        /// <summary>
        /// Bound to the OK button for the selected communications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> OkAllCommunicationCommand
        {
            get
            {
                return _okAllCommunicationCommand;
            }
        }

        /// <summary>
        /// Sends Run for the selected communication notifications, marking each one open first.
        /// </summary>
        private void OkAllCommunicationCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<CommunicationNotificationViewModel>().ToList();
            ManageBatchNotifications<CommunicationNotificationViewModel>(WorkflowNotificationAction.Run, notificationViewModels, true);
        }

        #endregion

        #region Accept All Validation Command

        /// <summary>
        /// Bound to the button that accepts every selected validation notification.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> AcceptAllValidationCommand
        {
            get
            {
                return _acceptAllValidationCommand;
            }
        }

        /// <summary>
        /// Sends Run for the selected validation notifications. Unlike the vigilance accept, there
        /// is no role check before execution.
        /// </summary>
        private void AcceptAllValidationCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ValidationNotificationViewModel>().ToList();
            ManageBatchNotifications<ValidationNotificationViewModel>(WorkflowNotificationAction.Run, notificationViewModels, true);
        }

        #endregion

        #region Accept All Error Command

        /// <summary>
        /// Bound to the button that accepts every selected error notification.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> AcceptAllErrorCommand
        {
            get
            {
                return _acceptAllErrorCommand;
            }
        }

        /// <summary>
        /// Sends Run for the selected error notifications, marking each one open first.
        /// </summary>
        private void AcceptAllErrorCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ErrorNotificationViewModel>().ToList();
            ManageBatchNotifications<ErrorNotificationViewModel>(WorkflowNotificationAction.Run, notificationViewModels, true);
        }

        #endregion

        #region Apply Option All Request Data Command

        /// <summary>
        /// Bound to the apply-option button for the selected request-data notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ApplyOptionAllRequestDataCommand
        {
            get
            {
                return _applyOptionAllRequestDataCommand;
            }
        }
        
        /// <summary>
        /// No explicit button is passed, so AllRequestDataCommandExecute uses the first
        /// notification's SelectedAction together with the ApplyOption action id.
        /// </summary>
        private void ApplyOptionAllRequestDataCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            AllRequestDataCommandExecute(notifications, MessageBoxViewModelBase.ButtonActionId.ApplyOption);
        }

        #endregion

        #region Cancel All Request Data Command

        /// <summary>
        /// Bound to the cancel button for the selected request-data notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelAllRequestDataCommand
        {
            get
            {
                return _cancelAllRequestDataCommand;
            }
        }

        /// <summary>
        /// Uses the first notification's SelectedAction as the button, with the Cancel action id.
        /// The null and empty checks happen in the shared method.
        /// </summary>
        private void CancelAllRequestDataCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            AllRequestDataCommandExecute(notifications, MessageBoxViewModelBase.ButtonActionId.Cancel);
        }

        #endregion

        #region Create WorkOrder Data Command

        /// <summary>
        /// Bound to the button that creates a new work order and answers the selected request-data
        /// notifications with it.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CreateNewWorkOrderAllRequestDataCommand
        {
            get
            {
                return _createNewWorkOrderAllRequestDataCommand;
            }
        }

        /// <summary>
        /// Gathers the patient, the default work order and the pre-authorized refill from the
        /// add-to-work-order message boxes in the selection, then opens the create-work-order flow.
        /// On a result that is neither cancelled nor null, it applies all selected request-data
        /// notifications. Without a patient nothing is shown.
        /// </summary>
        private void CreateNewWorkOrderAllRequestDataCommandExecute(ReadOnlyObservableCollection<object> notifications)
        {
            PatientDataContract patient = null;
            WorkOrderDataContract workOrderWithDefaultValues = null;
            PreAuthorizedRefillDataContract preAuthorizedRefillForWorkOrderCreation = null;
            var notificationViewModels = notifications.OfType<RequestDataNotificationViewModel>().ToList();

            if (notificationViewModels != null && notificationViewModels.Any())
            {
                // Later message boxes overwrite values taken from earlier ones. With several
                // boxes, the last non-null value of each kind wins.
                foreach (var notificationViewModel in notificationViewModels)
                {
                    // Only AddToWorkOrderMessageBoxViewModel boxes contribute values. Other
                    // request-data notifications stay in the selection and are still answered in
                    // the callback.
                    if (notificationViewModel.MessageBoxViewModel is AddToWorkOrderMessageBoxViewModel)
                    {
                        var addToWorkOrderViewModel = notificationViewModel.MessageBoxViewModel as AddToWorkOrderMessageBoxViewModel;

                        if (addToWorkOrderViewModel.WorkOrderWithDefaultValues != null)
                        {
                            workOrderWithDefaultValues = addToWorkOrderViewModel.WorkOrderWithDefaultValues;
                        }

                        if (addToWorkOrderViewModel.Patient != null)
                        {
                            patient = addToWorkOrderViewModel.Patient;
                        }

                        if (addToWorkOrderViewModel.PreAuthorizedRefillForWorkOrderCreation != null)
                        {
                            preAuthorizedRefillForWorkOrderCreation = addToWorkOrderViewModel.PreAuthorizedRefillForWorkOrderCreation;
                        }
                    }
                }
            }

            if (patient != null)
            {
                // A default work order taken from a box wins. Only when there is none, and a
                // refill exists, is a new one built from the refill. It is filled with the
                // patient, their primary payment card, whether the OnlinePayments on-demand
                // service is active, and the configured delivery types.
                if (workOrderWithDefaultValues == null)
                {
                    if (preAuthorizedRefillForWorkOrderCreation != null)
                    {
                        workOrderWithDefaultValues = new WorkOrderDataContract();
                        preAuthorizedRefillForWorkOrderCreation.FillWorkOrderInformation(workOrderWithDefaultValues, patient, patient.PrimaryPaymentCard(),
                                                                                      ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(Infrastructure.DataContract.Enum.OnDemandService.OnlinePayments),
                                                                                      ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Enum.DeliveryRouteTypeActivation>(Infrastructure.DataContract.Enum.ConfigurationProperty.DeliveryTypes));
                    }
                }

                // Patient and default values go to the creation view, with the Rx data entry
                // section hidden.
                var workOrderAdditionalData = new WorkOrderCreateAdditionalData
                {
                    Patient = patient,
                    IsRxDataEntrySectionVisible = false,
                    WorkOrderWithDefaultValues = workOrderWithDefaultValues
                };

                // The callback captures the original selection, so the apply acts on the
                // notifications that were selected when the command ran.
                WorkOrderHelper.ShowCreateWorkOrder(ViewModelFactory, EventManager, workOrderAdditionalData, true, response =>
                {
                    if (!response.IsCancelled && (response.Value != null))
                    {
                        // The created work order's UniqueId, as a string, becomes the Key of the
                        // button sent with the Apply action to every selected request-data
                        // notification.
                        var button = new WorkflowMessageBoxButtonDataContract() { Key = response.Value.UniqueId.ToString() };
                        AllRequestDataCommandExecute(notifications, MessageBoxViewModelBase.ButtonActionId.Apply, button);
                    }
                });
            }
        }

        #endregion

        #region Apply All Request Data Command

        /// <summary>
        /// Bound to the apply button for the selected request-data notifications. Its enabled state
        /// comes from ApplyAllRequestDataCommandCanExecute.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ApplyAllRequestDataCommand
        {
            get
            {
                return _applyAllRequestDataCommand;
            }
        }

        /// <summary>
        /// Applies the first notification's SelectedAction to every selected request-data
        /// notification.
        /// </summary>
        private void ApplyAllRequestDataCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            AllRequestDataCommandExecute(notifications, MessageBoxViewModelBase.ButtonActionId.Apply);
        }

        /// <summary>
        /// Enabled only when the selection holds at least one request-data notification and the
        /// first one's message box has a SelectedAction. That action is the button
        /// AllRequestDataCommandExecute sends when none is given.
        /// </summary>
        private bool ApplyAllRequestDataCommandCanExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if(notifications == null) return false;

            var notificationViewModels = notifications.OfType<RequestDataNotificationViewModel>().ToList();
            if (!notificationViewModels.Any()) return false;

            // Only the first notification is checked, because its SelectedAction is applied to the
            // whole batch.
            return notificationViewModels.First().MessageBoxViewModel.SelectedAction != null;
        }

        #endregion

        #region Respond All Request Data Command
        /// <summary>
        /// Bound with an object array parameter that carries the selection and the button pressed
        /// on it.
        /// </summary>
        public DelegateCommand<Object> RespondAllRequestDataCommand
        {
            get
            {
                return _respondAllRequestDataCommand;
            }
        }

        /// <summary>
        /// Expects an object array where element 0 is the selection and element 1 is the pressed
        /// button. A missing array, a null or mistyped selection, or a button of another type ends
        /// the call without any action. For example, { selection, button } applies that button to
        /// every request-data notification in the selection.
        /// </summary>
        private void RespondAllRequestDataCommandExecute(Object parameter)
        {
            var parametersValues = parameter as object[];
            if (parametersValues == null) return;

            if (parametersValues[0] == null) return;
            var notifications = parametersValues[0] as ReadOnlyObservableCollection<Object>;
            if (notifications == null) return;

            WorkflowMessageBoxButtonDataContract button = parametersValues[1] as WorkflowMessageBoxButtonDataContract;
            if (button == null) return;

            AllRequestDataCommandExecute(notifications, MessageBoxViewModelBase.ButtonActionId.Apply, button);
        }

        /// <summary>
        /// Builds one response per request-data notification and queues them together as
        /// HandleUiResponse, without marking them open. Each message box gets
        /// BeforeBatchActionOnButtonPressed, then its response is built from its own
        /// WorkflowMessage and InputMessageText, then it gets BatchActionOnButtonPressed.
        /// </summary>
        private void AllRequestDataCommandExecute(IEnumerable<Object> notifications, MessageBoxViewModelBase.ButtonActionId actionId, WorkflowMessageBoxButtonDataContract button = null)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<RequestDataNotificationViewModel>().ToList();
            if (!notificationViewModels.Any()) return;

            if (button == null)
            {
                // With no explicit button, the first notification's SelectedAction is used for the
                // whole batch, and it may be null.
                button = notificationViewModels.First().MessageBoxViewModel.SelectedAction;
            }

            var responses = new Dictionary<Guid, WorkflowMessage>();
            foreach (var notificationViewModel in notificationViewModels)
            {
                // The button is passed by ref and shared across iterations. A change made by one
                // message box is used for that notification's response and for every later
                // notification.
                notificationViewModel.MessageBoxViewModel.BeforeBatchActionOnButtonPressed(ref button, actionId);
                responses.Add(notificationViewModel.NotificationId, notificationViewModel.MessageBoxViewModel.GetResponseWorkflowMessage(notificationViewModel.WorkflowMessage, button, actionId, notificationViewModel.MessageBoxViewModel.InputMessageText));
                notificationViewModel.MessageBoxViewModel.BatchActionOnButtonPressed(button, actionId);
            }

            // The responses dictionary has an entry for every notification, as the lookup in
            // ManageBatchNotifications requires.
            ManageBatchNotifications(WorkflowNotificationAction.HandleUiResponse, notificationViewModels, false, responses);
        }

        #endregion Respond All Request Data Command

        #region Print Messagebox All Request Command

        /// <summary>
        /// Runs each selected notification's own print command, then logs the batch with the Log
        /// action without marking the notifications open. An empty selection returns before
        /// anything runs or is queued.
        /// </summary>
        private void PrintAllCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<RequestDataNotificationViewModel>().ToList();
            
            if (!notificationViewModels.Any()) return;

            foreach (var notificationViewModel in notificationViewModels)
            {
                // BatchCommandInProgress is true only for the duration of this notification's
                // PrintCommand call, and it is reset before the next notification is handled.
                notificationViewModel.PrintPreviewViewModel.BatchCommandInProgress = true;
                notificationViewModel.PrintPreviewViewModel.PrintCommand.Execute();
                notificationViewModel.PrintPreviewViewModel.BatchCommandInProgress = false;
            }

            // Logging is queued only after every print command has been run.
            ManageBatchNotifications<RequestDataNotificationViewModel>(WorkflowNotificationAction.Log, notificationViewModels, false);
        }

        /// <summary>
        /// Bound to the button that prints every selected request-data notification's preview.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> PrintAllCommand
        {
            get
            {
                return _printAllCommand;
            }
        }

        /// <summary>
        /// Bound to the button that confirms the counselling sheet as printed for the selection.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> PrintCounsellingSheetAllCommand
        {
            get
            {
                return _printCounsellingSheetAllCommand;
            }
        }

        /// <summary>
        /// Bound to the button that records the counselling sheet as not printed for the selection.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelCounsellingSheetAllCommand
        {
            get
            {
                return _cancelCounsellingSheetAllCommand;
            }
        }

        /// <summary>
        /// Bound to the button that cancels printing for every selected notification's preview.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelPrintAllCommand
        {
            get
            {
                return _cancelPrintAllCommand;
            }
        }

        #endregion Print Messagebox All Request Command

        #region Print Counselling Sheet Messagebox All Request Command

        /// <summary>
        /// Publishes MonographCloseEvent, then queues CounsellingSheetPrinted for the selected
        /// request-data notifications without marking them open. An empty selection publishes
        /// nothing.
        /// </summary>
        private void PrintCounsellingSheetAllCommandExecute(ReadOnlyObservableCollection<object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<RequestDataNotificationViewModel>().ToList();
            if (!notificationViewModels.Any()) return;

            EventManager.Publish(new MonographCloseEvent());
            ManageBatchNotifications<RequestDataNotificationViewModel>(WorkflowNotificationAction.CounsellingSheetPrinted, notificationViewModels, false);
        }

        /// <summary>
        /// Mirrors the printed case, but queues CounsellingSheetNotPrinted.
        /// </summary>
        private void CancelCounsellingSheetAllCommandExecute(ReadOnlyObservableCollection<object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<RequestDataNotificationViewModel>().ToList();
            if (!notificationViewModels.Any()) return;

            EventManager.Publish(new MonographCloseEvent());
            ManageBatchNotifications<RequestDataNotificationViewModel>(
                WorkflowNotificationAction.CounsellingSheetNotPrinted, notificationViewModels, false);
        }

        #endregion Print Counselling Sheet Messagebox All Request Command

        #region Cancel Print Messagebox All Request Command

        /// <summary>
        /// Mirrors PrintAllCommandExecute, but runs each preview's CancelCommand. It still logs the
        /// batch with the same Log action.
        /// </summary>
        private void CancelPrintAllCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<RequestDataNotificationViewModel>().ToList();

            if (!notificationViewModels.Any()) return;

            foreach (var notificationViewModel in notificationViewModels)
            {
                // The flag is raised only around this notification's CancelCommand call.
                notificationViewModel.PrintPreviewViewModel.BatchCommandInProgress = true;
                notificationViewModel.PrintPreviewViewModel.CancelCommand.Execute();
                notificationViewModel.PrintPreviewViewModel.BatchCommandInProgress = false;
            }

            ManageBatchNotifications<RequestDataNotificationViewModel>(WorkflowNotificationAction.Log, notificationViewModels, false);
        }

        #endregion Cancel Print Messagebox All Request Command




        #region Ok All Dis Command

        /// <summary>
        /// Bound to the OK button for the selected DIS notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> OkAllDisCommand
        {
            get
            {
                return _okAllDisCommand;
            }
        }

        /// <summary>
        /// The type argument is inferred from the list, so this sends Run for
        /// DisNotificationViewModel items, marking each one open first.
        /// </summary>
        private void OkAllDisCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<DisNotificationViewModel>().ToList();
            ManageBatchNotifications(WorkflowNotificationAction.Run, notificationViewModels, true);
        }

        #endregion

        #region Cancel All Dis Command

        /// <summary>
        /// Bound to the cancel button for the selected DIS notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> CancelAllDisCommand
        {
            get
            {
                return _cancelAllDisCommand;
            }
        }

        /// <summary>
        /// Cancel maps to CancelModificationOnTransaction, the same action the claim and
        /// communication reversal-cancel commands send.
        /// </summary>
        private void CancelAllDisCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<DisNotificationViewModel>().ToList();
            ManageBatchNotifications(WorkflowNotificationAction.CancelModificationOnTransaction, notificationViewModels, true);
        }

        #endregion

        #region Retry All Dis Command

        /// <summary>
        /// Bound to the retry button for the selected DIS notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> RetryAllDisCommand
        {
            get
            {
                return _retryAllDisCommand;
            }
        }

        /// <summary>
        /// Sends RetryTransaction for the selected DIS notifications.
        /// </summary>
        private void RetryAllDisCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<DisNotificationViewModel>().ToList();
            ManageBatchNotifications(WorkflowNotificationAction.RetryTransaction, notificationViewModels, true);
        }

        #endregion

        #region Modify All Dis Command

        /// <summary>
        /// Bound to the modify button for the selected DIS notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ModifyAllDisCommand
        {
            get
            {
                return _modifyAllDisCommand;
            }
        }

        /// <summary>
        /// Sends ModifyOldTransaction for the selected DIS notifications, marking each one open
        /// first.
        /// </summary>
        private void ModifyAllDisCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<DisNotificationViewModel>().ToList();
            ManageBatchNotifications(WorkflowNotificationAction.ModifyOldTransaction, notificationViewModels, true);
        }

        #endregion

        #region Continue All Dis Command

        /// <summary>
        /// Bound to the continue button for the selected DIS notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> ContinueAllDisCommand
        {
            get
            {
                return _continueAllDisCommand;
            }
        }

        /// <summary>
        /// Continue maps to the SubmitMultiple action for the selected DIS notifications.
        /// </summary>
        private void ContinueAllDisCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<DisNotificationViewModel>().ToList();
            ManageBatchNotifications(WorkflowNotificationAction.SubmitMultiple, notificationViewModels, true);
        }

        #endregion

        #region Queuing All Dis Command

        /// <summary>
        /// Bound to the queuing button for the selected DIS notifications.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> QueuingAllDisCommand
        {
            get
            {
                return _queuingAllDisCommand;
            }
        }

        /// <summary>
        /// Sends Queuing for the selected DIS notifications, the same action the claim queuing
        /// command sends.
        /// </summary>
        private void QueuingAllDisCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<DisNotificationViewModel>().ToList();
            ManageBatchNotifications(WorkflowNotificationAction.Queuing, notificationViewModels, true);
        }

        #endregion

        #region Sign Off All Missing RxEntry Validation Command & SignOff All Missing Content Container Validation Command

        /// <summary>
        /// Assigned once in the constructor, with a can-execute predicate based on the user's
        /// roles.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> SignOffAllMissingRxEntryValidationCommand { get; private set; }

        /// <summary>
        /// Enabled when the selection is non-null and the user has RxEntryValidation sign-off
        /// access. The items in the selection are not examined.
        /// </summary>
        private bool SignOffAllMissingRxEntryValidationCommandCanExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return false;

            return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(Infrastructure.DataContract.Enum.RoleAccessSignoff.RxEntryValidation);
        }

        /// <summary>
        /// Sends SendMissingValidationResponse for the selected missing Rx-entry validations,
        /// without marking them open.
        /// </summary>
        private void SignOffAllMissingRxEntryValidationCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<RxEntryValidationSignOffMissingViewModel>().ToList();
            ManageBatchNotifications<RxEntryValidationSignOffMissingViewModel>(WorkflowNotificationAction.SendMissingValidationResponse, notificationViewModels, false);
        }

        /// <summary>
        /// Assigned once in the constructor, with a predicate that accepts either of two roles.
        /// </summary>
        public DelegateCommand<ReadOnlyObservableCollection<Object>> SignOffAllMissingContentContainerValidationCommand { get; private set; }

        /// <summary>
        /// Enabled when the selection is non-null and the user has either the
        /// ContentContainerValidation or the DelegationContentContainerValidation role access.
        /// </summary>
        private bool SignOffAllMissingContentContainerValidationCommandCanExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return false;

            // Display the button if the user is able to Signoff the validation OR if the user is able to call the validation
            return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(Infrastructure.DataContract.Enum.RoleAccessSignoff.ContentContainerValidation) ||
                   ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(Infrastructure.DataContract.Enum.RoleAccessSignoff.DelegationContentContainerValidation);
        }

        /// <summary>
        /// Sends SendMissingValidationResponse, the same action as the Rx-entry sign-off, but for
        /// ContentContainerValidationSignOffMissingViewModel items.
        /// </summary>
        private void SignOffAllMissingContentContainerValidationCommandExecute(ReadOnlyObservableCollection<Object> notifications)
        {
            if (notifications == null) return;
            var notificationViewModels = notifications.OfType<ContentContainerValidationSignOffMissingViewModel>().ToList();
            ManageBatchNotifications<ContentContainerValidationSignOffMissingViewModel>(WorkflowNotificationAction.SendMissingValidationResponse, notificationViewModels, false);
        }
        #endregion
		
        #endregion

        #region Protected Method

        /// <summary>
        /// Rebuilds the notification set and applies only the difference. Ids missing from the new
        /// set are removed from both containers, ids new to SortedNotifications are added to both,
        /// and both lists go to RefreshCollections. Items present in both keep their existing
        /// instance. For example, old ids {A,B} and new {B,C} remove A, add C and keep B.
        /// RefreshDashboardVisibilityStatus runs after the lock is released.
        /// </summary>
        private void RefreshNotificationList()
        {
            // Needed for stuff like destroying a workflow on the server and instantly refreshing the notifications
            lock (_refreshLock)
            {
                bool displayWarningWaitAllWorkflowForBilling;
                var newNotificationList = BuildNotificationList(out displayWarningWaitAllWorkflowForBilling);

                // Both diffs are copied with ToList before either container changes, so the loops
                // below never modify a collection they are enumerating. Removed items come from
                // Notifications, and added ones are checked against SortedNotifications.
                var removedNotifications = Notifications.Where(notification => !newNotificationList.ContainsKey(notification.Notification.NotificationId)).ToList();
                var addedNotifications = newNotificationList.Values.Where(notification => !SortedNotifications.ContainsKey(notification.Notification.NotificationId)).ToList();

                foreach (var notification in removedNotifications)
                {
                    // With no selected workflow the rebuild is empty, so every notification is
                    // removed. In that case each request-data message box being removed has its
                    // SelectedAction reset to null.
                    if (SelectedWorkflow == null)
                    {
                        var uiMessageBoxNotification = notification as RequestDataNotificationViewModel;
                        if (uiMessageBoxNotification != null && uiMessageBoxNotification.MessageBoxViewModel != null)
                        {
                            uiMessageBoxNotification.MessageBoxViewModel.SelectedAction = null;
                        }
                    }

                    // Removing from both containers keeps Notifications and SortedNotifications
                    // holding the same ids.
                    Notifications.Remove(notification);
                    // Remove it from the sorted dictionary
                    SortedNotifications.Remove(notification.Notification.NotificationId);
                }

                foreach (var notification in addedNotifications)
                {
                    // Each added item goes into both containers. SortedDictionary.Add throws if
                    // its id is already present.
                    Notifications.Add(notification);
                    // Add it to the sorted dictionary
                    SortedNotifications.Add(notification.Notification.NotificationId, notification);
                }

                // Called while the lock is still held, so overrides run one refresh at a time and
                // receive the same added and removed lists.
                RefreshCollections(addedNotifications, removedNotifications, displayWarningWaitAllWorkflowForBilling);
            }
            RefreshDashboardVisibilityStatus();
        }

        /// <summary>
        /// Empty by default. Override it to update visibility after each RefreshNotificationList.
        /// </summary>
        protected virtual void RefreshDashboardVisibilityStatus()
        {

        }

        /// <summary>
        /// Empty by default. Overrides usually call RefreshObservableNotifications once per
        /// observable collection with a matching filter.
        /// </summary>
        protected virtual void RefreshCollections(List<NotificationBaseViewModel> addedNotifications, List<NotificationBaseViewModel> removedNotifications, bool displayWarningWaitAllWorkflowForBilling)
        {

        }

        /// <summary>
        /// Helper for RefreshCollections overrides that applies the filtered part of a refresh diff
        /// to one observable collection, removing before adding. The optional callback runs on each
        /// added item before it is inserted. For example, a filter keeping claims, given added
        /// {claim, receipt}, inserts only the claim.
        /// </summary>
        protected void RefreshObservableNotifications(ObservableCollection<NotificationBaseViewModel> notifications, Func<NotificationBaseViewModel, bool> notificationFilter, IEnumerable<NotificationBaseViewModel> addedList, IEnumerable<NotificationBaseViewModel> removedList, Action<NotificationBaseViewModel> updatePatientFullName = null)
        {
            var removed = removedList.Where(notificationFilter).ToList();
            var added = addedList.Where(notificationFilter).ToList();

            foreach (var removedNotification in removed)
            {
                // ObservableCollection.Remove returns false and changes nothing when the item is
                // not present.
                notifications.Remove(removedNotification);
            }

            foreach (var addedNotification in added)
            {
                // When no callback is given, items are inserted as they are.
                if (updatePatientFullName != null)
                {
                    updatePatientFullName(addedNotification);
                }

                notifications.Add(addedNotification);
            }
        }
        #endregion

    }
}
