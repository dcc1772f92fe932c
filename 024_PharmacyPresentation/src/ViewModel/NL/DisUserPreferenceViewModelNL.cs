/*
 * Shows the broadcast messages delivered by the user preference workflow one at a time, with
 * Delete and Cancel commands. The constructor builds the commands and subscribes to the proxy's
 * complete, initialize-request-data, created and workflow events. It then starts the workflow
 * through the lazily resolved client controller. OnWorkflowCreated stores the workflow context and
 * resets the data. Each OnInitializeRequestData delivers the next contract, updates the "current
 * of total" counters and refreshes every binding. Delete asks for the next message or ends the
 * poll, Cancel ends it without deleting, and error events are joined into DisUserPreferenceError.
 * The view closes by setting IsOpen to false.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.DIS;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.ViewModel.NL
{
    /// <summary>
    /// View model implementation for DisUserPreferenceView.
    /// </summary>
    public class DisUserPreferenceViewModelNL : DisUserPreferenceViewModel
    {        
        #region Class fields
        /// <summary>
        /// The largest remaining message count seen so far, used as the total in the header. It
        /// never decreases once set.
        /// </summary>
        private int _totalMessageCount;
        /// <summary>
        /// The one-based position of the shown message, derived from the total and the remaining
        /// count.
        /// </summary>
        private int _currentMessageCount;
        private readonly IUserPreferenceWorkflowProxy _userPreferenceWorkflowProxy;
        /// <summary>
        /// Resolved on first access, which is the UserPreference call at the end of the
        /// constructor.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        /// <summary>
        /// The contract behind every message property. It is replaced by OnWorkflowCreated and by
        /// OnInitializeRequestData.
        /// </summary>
        private DisUserPreferenceDataContract _userPreferenceData;
        private bool _userPreferenceErrorVisibility { get; set; }
        public string _disUserPreferenceError { get; set; }
        public int SelectedTabIndex { get; set; }
        /// <summary>
        /// Set by OnWorkflowCreated or OnInitializeRequestData. Both commands stay disabled while
        /// it is null.
        /// </summary>
        private IWorkflowDataContext WorkflowDataContext { get; set; }
        private IWorkflowClientController WorkflowClientController { get { return _workflowClientController.Value; } }
        public DelegateCommand Cancel { get; private set; }
        public DelegateCommand Delete { get; private set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="userPreferenceDataContract">Contract used to bind to the view.</param>
        /// <param name="workflowClientController">Field holding the workflow client controller.</param>
        /// <param name="userPreferenceWorkflowProxy">Field holding the User Preference Workflow Proxy.</param>
        public DisUserPreferenceViewModelNL(DisUserPreferenceDataContract userPreferenceDataContract, Func<IWorkflowClientController> workflowClientController, IUserPreferenceWorkflowProxy userPreferenceWorkflowProxy)
            : base(userPreferenceDataContract, typeof(DisUserPreferenceViewModelNL).Name)
        {
            // Initialize viewmodel data
            _userPreferenceData = userPreferenceDataContract;
            _userPreferenceErrorVisibility = false;
            _disUserPreferenceError = string.Empty;
            IsOpen = true;
            SelectedTabIndex = 0;
            _totalMessageCount = 0;
            _currentMessageCount = 0;
            // Notified by hand because SelectedTabIndex is a plain auto-property that raises
            // nothing itself.
            RaisePropertyChanged(() => SelectedTabIndex);
            // Initialize the workflow request type buttons
            Delete = new DelegateCommand(OnDelete, OnCanDelete);
            Cancel = new DelegateCommand(OnCancel, OnCanCancel);
            // Field injection
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);
            _userPreferenceWorkflowProxy = userPreferenceWorkflowProxy;

            // Subscribe to proxy event
            SubscribeToProxyEvents(_userPreferenceWorkflowProxy);

            // The workflow starts only after the handlers are attached, so events it raises reach
            // this instance.
            WorkflowClientController.UserPreference();
        }
        /// <summary>
        /// Subscribes to the proxy's events.
        /// </summary>
        /// <param name="proxy">User Preference proxy object.</param>
        private void SubscribeToProxyEvents(IUserPreferenceWorkflowProxy proxy)
        {
            proxy.OnComplete.Event += new EventHandler<CompleteWorkflowEventArgs>(OnComplete);
            proxy.OnInitializeRequestData.Event += new EventHandler<InitializeRequestDataEventArgs>(OnInitializeRequestData);
            proxy.OnCreated.Event += new EventHandler<WorkflowDataContextEventArgs>(OnWorkflowCreated);
            proxy.OnWorkflowEvent.Event += new EventHandler<WorkflowEventArgs>(OnWorkflowEvent);
        }
        #endregion
        #region Proxy Event Handlers
        /// <summary>
        /// Event handler triggered when the User Preference workflow completes.
        /// </summary>
        /// <param name="sender">Object calling the event.</param>
        /// <param name="e">Completed workflow event arguments.</param>
        private void OnComplete(object sender, CompleteWorkflowEventArgs e)
        {            
            // Closes the User preference
            if (e.WorkflowDataContext.WorkflowType == WorkflowType.UserPreference)
            {
                // Completion of any other workflow type leaves the view open.
                IsOpen = false; 
            }
        }        
        /// <summary>
        /// Event handler triggered when data must be initialized.
        /// </summary>
        /// <param name="sender">Object calling the event.</param>
        /// <param name="e">Initialize request data event arguments.</param>
        private void OnInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            // Data for other workflow types, or a DefaultValue of another type, is ignored.
            if (e.WorkflowDataContext.WorkflowType == WorkflowType.UserPreference)
            {
                WorkflowDataContext = e.WorkflowDataContext;
                if (e.RequestDataContract.DefaultValue is DisUserPreferenceDataContract)
                {
                    DisUserPreferenceDataContract userPreference = e.RequestDataContract.DefaultValue as DisUserPreferenceDataContract;
                    _userPreferenceData = userPreference;
                    // Example: remaining counts of 5, then 4, then 3 give a total of 5 and current
                    // values of 1, 2 and 3. A later count of 7 raises the total to 7 and resets
                    // current to 1.
                    if (_totalMessageCount == 0 || (_totalMessageCount > 0 && _userPreferenceData.BroadcastMessage.Count > _totalMessageCount))
                    {
                        _totalMessageCount = _userPreferenceData.BroadcastMessage.Count;
                    }
                    // current = total − remaining + 1. For example, a total of 5 with 4 remaining
                    // gives 2. With no messages both values are 0, and the header reads "(0 of
                    // 0)".
                    _currentMessageCount = _totalMessageCount == 0 ? 0 : _totalMessageCount - _userPreferenceData.BroadcastMessage.Count + 1;
                    // An empty property name tells bindings that every property changed. This
                    // refreshes all message fields and the header.
                    RaisePropertyChanged(string.Empty);
                    Delete.RaiseCanExecuteChanged();
                    Cancel.RaiseCanExecuteChanged();
                }
            }
        }
        /// <summary>
        /// Event handler triggered when the User Preference workflow has been created.
        /// </summary>
        /// <param name="sender">Object calling the event.</param>
        /// <param name="e">WorkflowDataContextEventArgs object.</param>
        private void OnWorkflowCreated(object sender, WorkflowDataContextEventArgs e)
        {
            if (e.DataContext.WorkflowType == WorkflowType.UserPreference)
            {
                // Makes this workflow the active one before its context is stored.
                ViewModelFactory.ApplicationContext.SetActiveWorkflowContext(new ActiveWorkflowParameters(e.DataContext) { Activate = true });
                WorkflowDataContext = e.DataContext;
                // The previous message data is replaced with an empty contract until the first
                // request data arrives.
                _userPreferenceData = new DisUserPreferenceDataContract();
                DisUserPreferenceError = string.Empty;
                UserPreferenceErrorVisibility = false;
                RaisePropertyChanged(string.Empty);
                Delete.RaiseCanExecuteChanged();
                Cancel.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// Event handler triggered when the workflow throws an event.
        /// </summary>
        /// <param name="sender">Object calling the event.</param>
        /// <param name="workflowEventArgs">WorkflowEventArgs object.</param>
        private void OnWorkflowEvent(object sender, WorkflowEventArgs workflowEventArgs)
        {
            // Only ErrorMessage events whose data is a DisResponse with at least one issue change
            // the error display.
            if (workflowEventArgs.WorkflowEvent.Type == WorkflowEventType.ErrorMessage)
            {
                var issues = workflowEventArgs.WorkflowEvent.Data as Infrastructure.DataContract.DIS.DisResponse;
                if (issues != null && issues.Issues != null && issues.Issues.Any())
                {
                    string issue = null;
                    // Non-empty issue texts are joined with "; ". For example, texts "A", "" and
                    // "B" give "A; B". If every text is empty, the error text becomes null while
                    // the error is still marked visible.
                    foreach (var chkIssue in issues.Issues)
                    {
                        if (!string.IsNullOrEmpty(chkIssue.Text))
                        {
                            if (string.IsNullOrEmpty(issue))
                            {
                                issue = chkIssue.Text;
                            }
                            else
                            {
                                issue = issue + "; " + chkIssue.Text;
                            }
                        }
                    }
                    DisUserPreferenceError = issue;
                    UserPreferenceErrorVisibility = true;
                }
            }
        }
        #endregion
        #region Command Callbacks
        /// <summary>
        /// Delete command callback.
        /// </summary>
        private void OnDelete()
        {
            DisUserPreferenceError = string.Empty;
            UserPreferenceErrorVisibility = false;            
            // With more than one message remaining, the workflow is asked for the next one. On the
            // last message the poll ends.
            if(_userPreferenceData.BroadcastMessage.Count > 1)
            {
                _userPreferenceData.BroadcastMessage.ActionRequest = MessageAction.GetNext;
            }
            else
            {
                _userPreferenceData.BroadcastMessage.ActionRequest = MessageAction.EndPoll;
            }
            // The contract is attached under this key before SetData is called with the same key.
            WorkflowDataContext.TryAddRequestData("DIS.WorkflowMessage.UserPreference", _userPreferenceData);
            WorkflowDataContext.SetData("DIS.WorkflowMessage.UserPreference");

            // After GetNext the view stays open, and the next message arrives through
            // OnInitializeRequestData.
            if (_userPreferenceData.BroadcastMessage.ActionRequest == MessageAction.EndPoll)
            {
                IsOpen = false;
            }
        }
        /// <summary>
        /// Returns whether the delete request type button must be enabled or not.
        /// </summary>
        /// <returns>A boolean indicating whether the delete request type button must be enabled or not.</returns>
        private bool OnCanDelete()
        {
            // return true if the topic broadcast has at least 1 message, false if it doesn't                        
            return WorkflowDataContext != null && _userPreferenceData.BroadcastMessage.Count > 0 && !string.IsNullOrEmpty(_userPreferenceData.BroadcastMessage.Id);
        }
        /// <summary>
        /// Cancel command callback.
        /// </summary>
        private void OnCancel()
        {           
            // Ends the poll without deleting the current message. The view is closed right after
            // the request is posted.
            _userPreferenceData.BroadcastMessage.ActionRequest = MessageAction.EndPollNoDelete;
            WorkflowDataContext.TryAddRequestData("DIS.WorkflowMessage.UserPreference", _userPreferenceData);
            WorkflowDataContext.SetData("DIS.WorkflowMessage.UserPreference");
            IsOpen = false;
        }
        /// <summary>
        /// Returns whether the cancel request type button must be enabled or not.
        /// </summary>
        /// <returns>A boolean indicating whether the cancel request type button must be enabled or not.</returns>
        private bool OnCanCancel()
        {
            // Cancel needs only a workflow context. Delete also needs at least one message with a
            // non-empty Id.
            return WorkflowDataContext != null;
        }
        #endregion
        #region Overrides + Properties
        /// <summary>
        /// Gets or sets a boolean value indicating whether to display or not the user preference error.
        /// </summary>
        public bool UserPreferenceErrorVisibility
        {
            get
            {
                return _userPreferenceErrorVisibility;
            }
            set
            {
                // Equality guard, here and in DisUserPreferenceError: assigning the same value
                // again raises no notification.
                if (_userPreferenceErrorVisibility == value)
                {
                    return;
                }
                _userPreferenceErrorVisibility = value;
                RaisePropertyChanged(() => UserPreferenceErrorVisibility);
            }
        }
        public string DisUserPreferenceError
        {
            get
            {
                return _disUserPreferenceError;
            }
            set
            {
                if (_disUserPreferenceError == value)
                {
                    return;
                }
                _disUserPreferenceError = value;
                RaisePropertyChanged(() => DisUserPreferenceError);
            }
        }
        #region Resource file values
        public string DISWarningMessageHeader
        {
            get
            {
                return ViewModel.Resources.NL.DisUserPreferenceViewModelNL.DISBroadcastWarningMessage;
            }
        }
        public string DISBroadcastMessageHeader
        {
            get
            {
                // Example: a current value of 2 with a total of 5 appends " (2 of 5)" to the
                // resource header.
                return ViewModel.Resources.NL.DisUserPreferenceViewModelNL.DISBroadcastMessage_Header + " (" + _currentMessageCount.ToString() + " of " + _totalMessageCount.ToString() + ")";
            }
        }
        #region Fields
        public string MessageTopic
        {
            get
            {
                return _userPreferenceData.BroadcastMessage.TopicName;
            }
        }
        public string MessageSubject
        {
            get
            {
                return _userPreferenceData.BroadcastMessage.Subject;
            }
        }
        public string MessageSource
        {
            get
            {
                return _userPreferenceData.BroadcastMessage.Source;
            }
        }
        public string MessageDate
        {
            get
            {
                // DateTime.MinValue stands for "no date" and gives an empty string. Other dates
                // use yyyy-MM-dd under the invariant culture.
                if (_userPreferenceData.BroadcastMessage.Date == DateTime.MinValue)
                {
                    return string.Empty;
                }
                return _userPreferenceData.BroadcastMessage.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }
        public string MessagePriority
        {
            get
            {
                // Priority text appears only for a message that has an Id. A priority other than
                // Low, Medium or High also gives an empty string.
                if (!string.IsNullOrEmpty(_userPreferenceData.BroadcastMessage.Id))
                {
                    switch (_userPreferenceData.BroadcastMessage.Priority)
                    {
                        case DisPriorityCode.Low:
                            return Pharmacy.Presentation.ViewModel.Resources.DisBroadcastNotificationViewModel.Low;
                        case DisPriorityCode.Medium:
                            return Pharmacy.Presentation.ViewModel.Resources.DisBroadcastNotificationViewModel.Medium;
                        case DisPriorityCode.High:
                            return Pharmacy.Presentation.ViewModel.Resources.DisBroadcastNotificationViewModel.High;
                    }
                }
                return string.Empty;                    
            }
        }
        public string BrowserHtml
        {
            get
            {
                if (string.IsNullOrEmpty(_userPreferenceData.BroadcastMessage.Detail))
                {
                    // An empty Detail gives a minimal HTML document rather than an empty string.
                    return "<html/>";
                }
                return _userPreferenceData.BroadcastMessage.Detail;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
