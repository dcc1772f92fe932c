/*
 * Decides which workflow message box the shell shows and whether the notification area is visible.
 * It reacts to four sources: the dashboard subscription, events from the user-connect and
 * change-password proxies, events from the workflow message manager, and events published through
 * EventManager. All of these paths feed two pieces of state, CurrentWorkflowViewModel and
 * CurrentMessageBoxViewModel; ShowMessageBox, ShowModalMessageBox and NotificationVisibility are
 * computed from them. Message boxes raised without a workflow data context wait in a queue per
 * workflow and are shown one at a time. The disclaimer factory stores a workflow context that the
 * disclaimer button handler later uses and then clears, so the factory must run before a button is
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.DIS;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Pharmacy.Common;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Workflow.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.ON;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Workflow.Event;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Workflow.ViewModels
{
    public class ShellWorkflowDetailViewModel : CompositeViewModel, IDashboardEventProvider
    {
        #region attributes

        /// <summary>
        /// GetDefaultMessageBox only builds a message box for a notification whose name contains
        /// this marker. For example, "DIS.WorkflowMessage.AskDisclaimerRequest" contains it.
        /// </summary>
        private const string WorkflowMessageIndicator = ".WorkflowMessage.";
        /// <summary>
        /// Backing value for NotificationVisibility. It starts at Visibility.Visible, the enum's
        /// zero value, until the constructor's RefreshVisibility call sets it to Collapsed because
        /// no workflow is selected yet.
        /// </summary>
        private Visibility _visibility;
        private WorkflowDataViewModel _workflowViewModel;
        private MessageBoxViewModelBase _workflowMessageBoxViewModel;
        
        /// <summary>
        /// Workflow instance ids are added on each UIMessageBoxIsRaisedEvent without checking for
        /// duplicates. List.Remove in OnWorkflowDeleted drops only the first match.
        /// </summary>
        private List<Guid> NonNotificationMessageBoxes { get; set; }

        /// <summary>
        /// Queue of message boxes per workflow for boxes raised without a workflow data context.
        /// The first entry is the one shown; later entries wait until OnPostExecution removes the
        /// entries ahead of them.
        /// </summary>
        private Dictionary<Guid, List<UIMessageBoxViewModel>> UiMessageBoxViewModelListOutsideWorkflow { get; set; }

        private readonly IModuleWorkflowProxy _moduleWorkflowProxy;
        private readonly IUserConnectWorkflowProxy _userConnectWorkflowProxy;
        private readonly IChangeUserPasswordWorkflowProxy _changeUserPasswordWorkflowProxy;
        private readonly IWorkflowMessageManager _workflowMessageManager;
        /// <summary>
        /// The DIS handler is created only on the first read of DisDataHandler, which here happens
        /// only on the change-password request path.
        /// </summary>
        private readonly Lazy<IDisDataHandler> _disDataHandlerFactory;
        /// <summary>
        /// Set by UpdateMessageBoxVisibility and false until the first ViewActivateEvent arrives.
        /// Until then no modal box shows, and the only non-modal box that shows is the compliance
        /// pack message.
        /// </summary>
        private bool _showMessageBox;
        /// <summary>
        /// Stored by UiAskDisclaimerViewModelFactory and read, then cleared, by
        /// DisclaimerButtonActions. It holds only the most recent disclaimer request.
        /// </summary>
        private IWorkflowDataContext _workflowDataContext;

        public IDisDataHandler DisDataHandler { get { return _disDataHandlerFactory.Value; } }

        #endregion

        #region c-tor

        /// <summary>
        /// Wires the proxies, the message manager and the EventManager subscriptions. None of them
        /// is removed anywhere in this class, so they last as long as the view model.
        /// </summary>
        public ShellWorkflowDetailViewModel(
            IModuleWorkflowProxy moduleWorkflowProxy,
            IUserConnectWorkflowProxy userConnectWorkflowProxy,
            IChangeUserPasswordWorkflowProxy changeUserPasswordWorkflowProxy,
            IWorkflowClientController workflowClientController,
            IWorkflowMessageManager workflowMessageManager,
            Func<IDisDataHandler> disDataHandlerFactory)
        {
            _moduleWorkflowProxy = moduleWorkflowProxy;
            // two way binding communication is triggered by subscribing to the dashboard.
            workflowClientController.SubscribeDashboard(this);
            _userConnectWorkflowProxy = userConnectWorkflowProxy;
            SubscribeToProxyEvents(_userConnectWorkflowProxy);
            _changeUserPasswordWorkflowProxy = changeUserPasswordWorkflowProxy;
            SubscribeToProxyEvents(_changeUserPasswordWorkflowProxy);
            _workflowMessageManager = workflowMessageManager;
            RegisterSubscribeWorkflowMessageManager();
            _disDataHandlerFactory = new Lazy<IDisDataHandler>(disDataHandlerFactory);
            NonNotificationMessageBoxes = new List<Guid>();
            UiMessageBoxViewModelListOutsideWorkflow = new Dictionary<Guid, List<UIMessageBoxViewModel>>();
            // No workflow is selected yet, so this collapses the notification area.
            RefreshVisibility();
            EventManager.Subscribe<ViewActivateEvent>(UpdateMessageBoxVisibility);
            EventManager.Subscribe<UIMessageBoxIsRaisedEvent>(NonNotificationUiMessageBoxRaised);
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<WorkflowDataViewModelSelectedEvent>(OnWorkflowDataViewModelSelected);
            // While the patient dashboard is open, both message box flags evaluate to false.
            // Raising the property changes makes bindings read the getters again.
            EventManager.Subscribe<PatientDashboardToggleStateEvent>(s => 
            { 
                PatientDashboardIsOpen = s.IsOpen;
                RaisePropertyChanged(() => ShowMessageBox);
                RaisePropertyChanged(() => ShowModalMessageBox);
                RaisePropertyChanged(() => CurrentMessageBoxViewModel);
            });
            // Only the flag changes here. The prompt view model itself is created lazily the first
            // time the NmsAskOtherTypeAddPhnViewModel property is read.
            EventManager.Subscribe<NmsAskOtherTypeAddPhnEvent>((e) =>
            {
                ShowNmsAskOtherTypeAddPhn = e.IsOpen;
                RaisePropertyChanged(() => ShowNmsAskOtherTypeAddPhn);
            });
        }

        /// <summary>
        /// Only ChoiceDataView and ManageInventoryDataView turn message boxes off; any other view
        /// key turns them on. For example, activating ManageInventoryDataView hides a modal box,
        /// and a non-modal box stays visible only if it is the compliance pack message.
        /// </summary>
        private void UpdateMessageBoxVisibility(ViewActivateEvent viewActivateEvent)
        {
            _showMessageBox = 
                viewActivateEvent.ViewKey != ViewportViews.ChoiceDataView.ToString() 
                && viewActivateEvent.ViewKey != ViewportViews.ManageInventoryDataView.ToString();
            RaisePropertyChanged(() => ShowMessageBox);
            RaisePropertyChanged(() => ShowModalMessageBox);
        }

        private void NonNotificationUiMessageBoxRaised(UIMessageBoxIsRaisedEvent messageBoxRaisedEvent)
        {
            NonNotificationMessageBoxes.Add(messageBoxRaisedEvent.WorkflowInstanceID);
        }

        /// <summary>
        /// Set from PatientDashboardToggleStateEvent. While it is true, both ShowMessageBox and
        /// ShowModalMessageBox return false.
        /// </summary>
        bool PatientDashboardIsOpen { get; set; }

        private void RegisterSubscribeWorkflowMessageManager()
        {
            _workflowMessageManager.DisplayWorkflowMessageEvent.Event += OnDisplayWorkflowMessageEvent;
            _workflowMessageManager.ManageSentNotificationEvent.Event += OnManageSentNotificationEvent;
            // For this single request name, the manager can build the box through
            // UiAskDisclaimerViewModelFactory.
            _workflowMessageManager.RegisterUiMessageBoxViewModelFactory(new[] { "DIS.WorkflowMessage.AskDisclaimerRequest" }, UiAskDisclaimerViewModelFactory);
        }

        /// <summary>
        /// Builds one button per entry of the message's MessageTypeListRequest: Key is the current
        /// caption, Caption is the French/English pair, and UniqueId is the dictionary key. If the
        /// request data is not a WorkflowMessage, the box gets no buttons. The configured default
        /// disclaimer text fills both language slots. The context is stored for
        /// DisclaimerButtonActions to use.
        /// </summary>
        private UIMessageBoxViewModel UiAskDisclaimerViewModelFactory(IWorkflowDataContext workflowDataContext, string requestName, WorkflowNotification workflowNotification)
        {
            _workflowDataContext = workflowDataContext;
            var message = workflowDataContext.GetNotificationObjectOrRequestData(requestName, workflowNotification) as WorkflowMessage;
            var defaultDisclaimer = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.DefaultDisclaimerText);
            return new DisclaimerWorkflowMessageBoxViewModel(
                message == null
                    ? (IEnumerable<WorkflowMessageBoxButtonDataContract>)new Collection<WorkflowMessageBoxButtonDataContract>()
                    : message.MessageTypeListRequest.Select(b => new WorkflowMessageBoxButtonDataContract() { Key = b.Value.Caption.Current, Caption = new SoftwareLanguageDictionary(b.Value.Caption.French, b.Value.Caption.English), UniqueId = b.Key }).ToList(),
                new SoftwareLanguageDictionary(defaultDisclaimer, defaultDisclaimer),
                new SoftwareLanguageDictionary(),
                DisclaimerButtonActions)
                {
                    // The response carries the request name. Only the accept button puts its id
                    // into MessageTypeListResponse; any other button leaves that list unset. The
                    // workflowMsg, buttonActionId and inputMessageText arguments are not read.
                    GetResponseWorkflowMessage = (workflowMsg, button, buttonActionId, inputMessageText) =>
                        {
                            var workflowMessage = new WorkflowMessage { RequestName = requestName };
                            if (button.UniqueId == WorkflowMessageBoxButtonHelper.ButtonAccept.UniqueId)
                            {
                                workflowMessage.MessageTypeListResponse = new List<Guid> { button.UniqueId };
                            }
                            return workflowMessage;
                        }
                };
        }

        /// <summary>
        /// Runs when a disclaimer button is pressed. If a context was stored, it builds the
        /// response, delivers it, and clears the stored context, so a second press delivers
        /// nothing.
        /// </summary>
        private void DisclaimerButtonActions(UIMessageBoxViewModel messageBox, WorkflowMessageBoxButtonDataContract messageBoxButton, string s)
        {
            if (_workflowDataContext != null)
            {
                var responseMessage = messageBox.GetResponseWorkflowMessage(null, messageBoxButton, default(MessageBoxViewModelBase.ButtonActionId), s);
                if (messageBoxButton.UniqueId == WorkflowMessageBoxButtonHelper.ButtonAccept.UniqueId)
                {
                    responseMessage.MessageTypeListResponse = new List<Guid>
                    {
                        messageBoxButton.UniqueId
                    };
                }

                // When the box has no notification handler, the response is written into the
                // stored context under the disclaimer request name and SetData is called for that
                // name. Otherwise the box's own ManageNotification sends the response.
                if (messageBox.ManageNotification == null)
                {
                    _workflowDataContext.TryAddRequestData("DIS.WorkflowMessage.AskDisclaimerRequest", responseMessage);
                    _workflowDataContext.SetData("DIS.WorkflowMessage.AskDisclaimerRequest");
                }
                else
                {
                    messageBox.ManageNotification(responseMessage);
                }
                _workflowDataContext = null;
            }

            if (messageBoxButton.UniqueId == WorkflowMessageBoxButtonHelper.ButtonCancel.UniqueId)
            {
                if (_workflowDataContext != null)
                {
                    _workflowDataContext.Cancel();
                }

                // Pressing cancel on the disclaimer exits the application, after any response
                // above has been delivered.
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Looks up a resource from this view model's resource file, formats it with args, and
        /// returns it as a bilingual dictionary.
        /// </summary>
        SoftwareLanguageDictionary GetLocalizedMessage(string resourceName, params object[] args)
        {
            return SoftwareLanguageDictionary.GetLocalizedMessage(Resources.ShellWorkflowDetailViewModel.ResourceManager, resourceName, args);
        }

        #endregion

        #region Methods and Event Handler

        /// <summary>
        /// Both proxies feed the same three handlers, so events from either are handled
        /// identically.
        /// </summary>
        private void SubscribeToProxyEvents(IWorkflowEntityProxyBase proxy)
        {
            proxy.OnCreated.Event += OnWorkflowCreated;
            proxy.OnInitializeRequestData.Event += OnInitializeRequestData;
            proxy.OnMessageRequest.Event += OnMessageRequest;
        }

        /// <summary>
        /// Only the disclaimer request is passed to the message manager; any other message request
        /// is ignored here.
        /// </summary>
        private void OnMessageRequest(object sender, MessageRequestEventArgs e)
        {
            if (e == null) return;

            if (e.WorkflowMessage.RequestName == "DIS.WorkflowMessage.AskDisclaimerRequest")
            {
                _workflowMessageManager.DisplayMessage(e.WorkflowMessage.RequestName, e.WorkflowDataContext, e.WorkflowNotification);
            }
        }

        /// <summary>
        /// Only the change-password initialization reaches the DIS handler. The first such request
        /// creates that handler through the lazy factory.
        /// </summary>
        private void OnInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            if (e == null) return;

            if (e.RequestName == "DIS.WorkflowMessage.ChangeUserPassword")
            {
                DisDataHandler.ChangeUserPasswordRequestedEvent(e);
            }
        }

        /// <summary>
        /// Only workflows of type User become the active workflow context; other types are ignored.
        /// </summary>
        private void OnWorkflowCreated(object sender, WorkflowDataContextEventArgs e)
        {
            if (e.DataContext.WorkflowType == WorkflowType.User)
            {
                //This code is needed to mainain the provider right informations
                ViewModelFactory.ApplicationContext.SetActiveWorkflowContext(new ActiveWorkflowParameters(e.DataContext) { Activate = true });
            }
        }

        #endregion

        #region IDashboardEventProvider Members

        /// <summary>
        /// Gets or sets a value indicating whether this instance is subscribed to the dashboard.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if subscribed; otherwise, <c>false</c>.
        /// </value>
        public bool Subscribed { get; set; }

        /// <summary>
        /// Gets the type of the subscription.
        /// </summary>
        /// <value>The type of the subscription.</value>
        public SubscriptionType SubscriptionType { get { return SubscriptionType.User; } }

        #endregion

        /// <summary>
        /// Clears the current box only when it has a notification id and that id is among the sent
        /// ids. For example, a current id A with ids [B, A] clears the box; with [B] it stays. The
        /// visibility refresh is then posted through the dispatcher.
        /// </summary>
        private void OnManageSentNotificationEvent(object sender, Guid[] messageIds)
        {
            if (CurrentMessageBoxViewModel == null || !CurrentMessageBoxViewModel.NotificationId.HasValue || messageIds.Length <= 0 || !messageIds.Contains(CurrentMessageBoxViewModel.NotificationId.Value))
            {
                return;
            }
            CurrentMessageBoxViewModel = null;
            Dispatcher.LaunchInUiThread(RefreshVisibility);
        }

        /// <summary>
        /// Takes one of two paths. Without a data context, the client box joins its workflow's
        /// queue. With a data context, the box is shown only if it belongs to the selected
        /// workflow, has a request name, and its notification is not auto-managed; otherwise
        /// nothing changes here.
        /// </summary>
        private void OnDisplayWorkflowMessageEvent(object sender, DisplayWorkflowMessageEventArgs displayWorkflowMessageEventArgs)
        {
            if (displayWorkflowMessageEventArgs.WorkflowDataContext == null)
            {
                var uiMessageBox = displayWorkflowMessageEventArgs.ClientUiMessageBoxViewModel;
                if (uiMessageBox != null)
                {
                    // When the box finishes, OnPostExecution removes it from the queue and moves
                    // on to the next one.
                    uiMessageBox.PostExecutionCallBack += (u) => OnPostExecution(displayWorkflowMessageEventArgs.WorkflowId, u);
                }
                if (!UiMessageBoxViewModelListOutsideWorkflow.ContainsKey(displayWorkflowMessageEventArgs.WorkflowId))
                {
                    UiMessageBoxViewModelListOutsideWorkflow.Add(displayWorkflowMessageEventArgs.WorkflowId, new List<UIMessageBoxViewModel>());
                }
                UiMessageBoxViewModelListOutsideWorkflow[displayWorkflowMessageEventArgs.WorkflowId].Add(uiMessageBox);

                // A count of one means no earlier box for this workflow is still waiting, so this
                // box is shown at once. A second box for the same workflow waits in the queue.
                if (UiMessageBoxViewModelListOutsideWorkflow[displayWorkflowMessageEventArgs.WorkflowId].Count == 1)
                {
                    CurrentMessageBoxViewModel = uiMessageBox;
                }
            }
            else if (CurrentWorkflowViewModel != null)
            {
                if (CurrentWorkflowViewModel.WorkflowInstanceId.Equals(displayWorkflowMessageEventArgs.WorkflowDataContext.InstanceId) 
                    && !string.IsNullOrEmpty(displayWorkflowMessageEventArgs.RequestName)
                    && !CurrentWorkflowViewModel.IsAutoManagedNotification(displayWorkflowMessageEventArgs.WorkflowNotification))
                {
                    var messageBoxViewModel = _workflowMessageManager.GetUiMessageBox(displayWorkflowMessageEventArgs.RequestName, displayWorkflowMessageEventArgs.WorkflowDataContext, _moduleWorkflowProxy, displayWorkflowMessageEventArgs.WorkflowNotification); 
                    SetPostCallbackMessageBox(messageBoxViewModel, CurrentWorkflowViewModel);
                    CurrentMessageBoxViewModel = messageBoxViewModel;
                }
            }

            Dispatcher.LaunchInUiThread(RefreshVisibility);
        }

        /// <summary>
        /// Removes the finished box and shows the next queued box for that workflow. If the queue
        /// is empty, or missing because the workflow was deleted, the current box is cleared.
        /// </summary>
        private void OnPostExecution(Guid workflowId, UIMessageBoxViewModel obj)
        {
            List<UIMessageBoxViewModel> queue;
            if (UiMessageBoxViewModelListOutsideWorkflow.TryGetValue(workflowId, out queue))
            {
                queue.Remove(obj);
            }
            CurrentMessageBoxViewModel = queue == null || queue.Count == 0 ? null : queue.First();

            Dispatcher.RunInUiThread(RefreshVisibility);
        }

        /// <summary>
        /// Moves the Updated subscription from the previous selection to the new one, so only the
        /// selected workflow's updates reach OnCurrentWorkflowViewModelUpdated. The new workflow
        /// gets its default box only when it has notifications.
        /// </summary>
        private void OnWorkflowDataViewModelSelected(WorkflowDataViewModelSelectedEvent e)
        {
            if (CurrentWorkflowViewModel != null)
            {
                CurrentWorkflowViewModel.Updated -= OnCurrentWorkflowViewModelUpdated;
            }

            CurrentWorkflowViewModel = e.SelectedWorkflowDataViewModel;

            if (CurrentWorkflowViewModel != null)
            {
                CurrentWorkflowViewModel.Updated += OnCurrentWorkflowViewModelUpdated;

                CurrentMessageBoxViewModel = CurrentWorkflowViewModel.HasNotifications ? GetDefaultMessageBox(CurrentWorkflowViewModel) : null;
            }
            else
            {
                CurrentMessageBoxViewModel = null;
            }

            RefreshVisibility();
        }

        /// <summary>
        /// Returns null when the workflow is null, has no notifications, or has no notification
        /// whose name contains WorkflowMessageIndicator. Otherwise it asks the manager for a box
        /// for the first matching notification, identified by the workflow instance id rather than
        /// a data context.
        /// </summary>
        private UIMessageBoxViewModel GetDefaultMessageBox(WorkflowDataViewModel workflowDataViewModel)
        {
            if (workflowDataViewModel == null)
            {
                return null;
            }

            var notifications = workflowDataViewModel.Notifications;

            // so we don't create a message box if there is no notifications
            if (!notifications.Any())
            {
                return null;
            }

            NotificationBaseViewModel notification = notifications.FirstOrDefault(n =>
                                                              !string.IsNullOrEmpty(n.NotificationName) &&
                                                              n.NotificationName.Contains(WorkflowMessageIndicator));
            if (notification == null)
            {
                return null;
            }            

            var messageBoxViewModel = _workflowMessageManager.GetUiMessageBox(
                notification.NotificationName,
                workflowDataViewModel.WorkflowInstanceId,
                _moduleWorkflowProxy,
                notification.Notification);

            SetPostCallbackMessageBox(messageBoxViewModel, workflowDataViewModel);

            return messageBoxViewModel;
        }

        /// <summary>
        /// When the box finishes, the callback clears whatever box is current at that moment and
        /// posts a visibility refresh.
        /// </summary>
        private void SetPostCallbackMessageBox(UIMessageBoxViewModel messageBoxViewModel, WorkflowDataViewModel workflowDataViewModel)
        {
            if (messageBoxViewModel != null)
            {
                messageBoxViewModel.PostExecutionCallBack += (u) =>
                {
                    CurrentMessageBoxViewModel = null;

                    Dispatcher.LaunchInUiThread(RefreshVisibility);
                }; 
            }
        }

        /// <summary>
        /// Updates from a workflow that is not the current selection are ignored. If no box is
        /// shown, it tries to build the default one. If a box is shown but the workflow no longer
        /// has request notifications, the box is cleared. For example, a box on screen with
        /// HasRequestNotifications false becomes null.
        /// </summary>
        private void OnCurrentWorkflowViewModelUpdated(object sender, EventArgs eventArgs)
        {
            if (CurrentWorkflowViewModel != sender)
            {
                return;
            }

            if (CurrentMessageBoxViewModel == null)
            {
                CurrentMessageBoxViewModel = GetDefaultMessageBox(CurrentWorkflowViewModel);  
            }
            else if (CurrentWorkflowViewModel == null || !CurrentWorkflowViewModel.HasRequestNotifications)
            {
                CurrentMessageBoxViewModel = null;
            }
            
            RefreshVisibility();
        }

        /// <summary>
        /// The notification area depends only on whether the selected workflow has request
        /// notifications. This runs from the CurrentWorkflowViewModel setter and after box changes.
        /// </summary>
        private void RefreshVisibility()
        {
            NotificationVisibility = CurrentWorkflowViewModel != null && CurrentWorkflowViewModel.HasRequestNotifications ? Visibility.Visible : Visibility.Collapsed;
        }

        #region public properties

        /// <summary>
        /// The equality check in the setter means bindings are notified only on a real change.
        /// </summary>
        public Visibility NotificationVisibility
        {
            get
            {
                return _visibility;
            }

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
        /// For non-modal boxes. The compliance pack deactivated message bypasses the view-based
        /// suppression from _showMessageBox, but it is still hidden while the patient dashboard is
        /// open.
        /// </summary>
        public bool ShowMessageBox
        {
            get
            {
                return
                    CurrentMessageBoxViewModel != null
                    && !CurrentMessageBoxViewModel.IsModal
                    && !PatientDashboardIsOpen
                    && (_showMessageBox || CurrentMessageBoxViewModel.RequestName == "Group.Printing.WorkflowMessage.DisplayCompliancePackDeactivatedMessage");
            }
        }

        /// <summary>
        /// The modal counterpart of ShowMessageBox, with no exception for any request name.
        /// </summary>
        public bool ShowModalMessageBox
        {
            get
            {
                return
                    CurrentMessageBoxViewModel != null
                    && CurrentMessageBoxViewModel.IsModal
                    && !PatientDashboardIsOpen
                    && _showMessageBox;
            }
        }


        /// <summary>
        /// Control the visibility of the message box asking if the user want to go back to NMS.
        /// </summary>
        public bool ShowNmsAskOtherTypeAddPhn
        {
            get;
            private set;
        }

        private NmsAskOtherTypeAddPhnViewModel _nmsAskOtherTypeAddPhnViewModel;

        /// <summary>
        /// The health number prompt of that message box, shown while ShowNmsAskOtherTypeAddPhn holds.
        /// </summary>
        public NmsAskOtherTypeAddPhnViewModel NmsAskOtherTypeAddPhnViewModel => _nmsAskOtherTypeAddPhnViewModel ?? (_nmsAskOtherTypeAddPhnViewModel = Helpers.ViewModelCreator.TryCreate<NmsAskOtherTypeAddPhnViewModel>());


        /// <summary>
        /// The setter refreshes NotificationVisibility before announcing the new workflow, so both
        /// values agree when bindings react.
        /// </summary>
        public WorkflowDataViewModel CurrentWorkflowViewModel
        {
            get
            {
                return _workflowViewModel;
            }

            private set
            {
                if (_workflowViewModel == value)
                {
                    return;
                }

                _workflowViewModel = value;
                RefreshVisibility();
                RaisePropertyChanged(() => CurrentWorkflowViewModel);
            }
        }

        /// <summary>
        /// Setting this also raises ShowMessageBox and ShowModalMessageBox because both getters
        /// depend on it. NotificationVisibility is not raised here; RefreshVisibility handles it.
        /// </summary>
        public MessageBoxViewModelBase CurrentMessageBoxViewModel
        {
            get
            {
                return _workflowMessageBoxViewModel;
            }
            private set
            {
                if (_workflowMessageBoxViewModel == value)
                {
                    return;
                }

                _workflowMessageBoxViewModel = value;

                RaisePropertyChanged(() => CurrentMessageBoxViewModel);
                RaisePropertyChanged(() => ShowMessageBox);
                RaisePropertyChanged(() => ShowModalMessageBox);
            }
        }

        #endregion

        void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {

        }

        void IDashboardEventProvider.OnWorkflowItemCollectionUpdated(object sender, List<IWorkflowDataContext> workflowDataContexts)
        {
            
        }

        void IDashboardEventProvider.OnMilestoneUpdated(object sender, Infrastructure.Workflow.Client.Event.MilestoneUpdateArgument milestoneUpdateArgument)
        {
            
        }

        void IDashboardEventProvider.OnWorkflowCreated(object sender, Infrastructure.Workflow.Client.Event.WorkflowCreateEventArgs e)
        {
            
        }

        /// <summary>
        /// If the deleted workflow is the selected one, the selection handler runs again with a
        /// fresh WorkflowDataViewModelSelectedEvent, whose SelectedWorkflowDataViewModel becomes
        /// the current workflow and which resets the message box.
        /// </summary>
        void IDashboardEventProvider.OnWorkflowDeleted(object sender, Infrastructure.Workflow.Client.Event.WorkflowDeleteEventArgs e)
        {
            if (CurrentWorkflowViewModel != null)
            {
                if (e.WorkflowInstanceId.Equals(CurrentWorkflowViewModel.WorkflowInstanceId))
                {
                    OnWorkflowDataViewModelSelected(new WorkflowDataViewModelSelectedEvent());
                }
            }

            // Dropping the queue means a later OnPostExecution for this workflow finds no queue
            // and clears the current box.
            UiMessageBoxViewModelListOutsideWorkflow.Remove(e.WorkflowInstanceId);
            NonNotificationMessageBoxes.Remove(e.WorkflowInstanceId);
        }

        void IDashboardEventProvider.OnWorkflowRefresh(object sender, Infrastructure.Workflow.Client.Event.WorkflowRefreshEventArgs e)
        {
            
        }

        void IDashboardEventProvider.OnWorkflowRefreshNotifications(object sender, Infrastructure.Workflow.Client.Event.WorkflowRefreshEventArgs e)
        {
            
        }

        void IDashboardEventProvider.OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService)
        {
            
        }

    }
}
