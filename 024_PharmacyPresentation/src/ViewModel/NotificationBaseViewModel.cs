using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Workflow;
using WorkflowDataViewModelResources = Pharmacy.Presentation.ViewModel.Resources.WorkflowDataViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>Represents a base class for the notifications received throughout the life of a workflow. </summary>
    public abstract class NotificationBaseViewModel : WorkflowDataViewModelBase
    {
        #region Fields
        protected readonly IModuleWorkflowProxy ModuleWorkflowProxy;
        protected readonly IWorkflowDataContext WorkflowDataContext;

        private string _notificationGroupingKey;
        private bool _isDetailOpen;
        private ICommand _bringParentWorkflowInContext;
        private bool _isNotificationClosingAfterClick;
         
        private WorkflowDataViewModel _parentWorkFlow;
        #endregion

        /// <summary>Gets the rank of the notification overall (lower means more important).</summary>
        /// <value>The rank of the notification (lower means more important).</value>
        public abstract int Rank { get; }

        #region Constructor
        /// <summary> Constructs a new instance of type NotificationBaseViewModel.</summary>
        /// <param name="notification"> The notification contract used to initialize the object members.</param>
        /// <param name="moduleWorkflowProxy"> An object implementing the <see cref="IModuleWorkflowProxy"/> interface. </param>
        /// <param name="workflowDataContext"> An object implementing the <see cref="IWorkflowDataContext"/> interface.</param>
        protected NotificationBaseViewModel(WorkflowNotification notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            // The instance id is copied once here; replacing Notification later through its setter
            // does not update it.
            WorkflowInstanceId = notification.WorkflowInstanceId;
            ModuleWorkflowProxy = moduleWorkflowProxy;
            WorkflowDataContext = workflowDataContext;
            Notification = notification;
        }
        #endregion

        #region Properties

        /// <summary>Gets or sets the parent workflow in witch the notification was received.</summary>
        /// <value>The parent workflow in witch the notification was received.</value>
        public WorkflowDataViewModel ParentWorkFlow
        {
            get
            {
                return _parentWorkFlow;
            }

            set
            {
                if (Equals(value, _parentWorkFlow))
                {
                    return;
                }

                _parentWorkFlow = value;
                RaisePropertyChanged(() => ParentWorkFlow);
            }
        }

        /// <summary>Gets or sets the workflow type to use for the name display instead of the real workflow type notification / workflowDataContext. </summary>
        /// <value>The workflow type to use for the name display instead of the real workflow type notification / workflowDataContext.</value>
        public WorkflowType? WorkflowTypeOverride
        {
            get;
            set; 
        }
        
        /// <summary>Gets the type of the workflow from which the notification is coming.</summary>
        /// <value>The type of the workflow from which the notification is coming.</value>
        public WorkflowType WorkflowType
        {
            get
            {
                // Only this getter guards against a null Notification; NotificationId,
                // NotificationDate, NotificationName and NotificationStep read it directly.
                return Notification == null ? WorkflowType.Unknown : Notification.WorkflowType;
            }
        }

        /// <summary>
        /// Gets the dispense deletion type
        /// </summary>
        private DispenseDeletionType DispenseDeletionType
        {
            get
            {
                return ApplicationContext.GetConfiguration<DispenseDeletionType>(ConfigurationProperty.DispenseDeletionType);
            }
        }

        /// <summary>Gets or set string that will override the display name provided by the parent workflow</summary>
        private string DisplayNameOverride
        {
            get
            {
                //The following identifiers are not to be displayed in the loading control
                if (WorkflowTypeOverride == null && !string.IsNullOrEmpty(TagValueOverride) || Notification != null && Notification.NotificationIdentifier == NotificationIdentifier.ExceptionReassessmentRequestProcess)
                {
                    return string.Empty;
                }

                // Without a parent workflow there is no name to look up.
                if (ParentWorkFlow == null)
                {
                    return null;
                }

                var workflowName = ParentWorkFlow.GetWorkflowName(WorkflowTypeOverride ?? ParentWorkFlow.WorkflowType);

                if (string.IsNullOrEmpty(workflowName))
                {
                    return string.Empty;
                }
                
                // The lookup key is "WorkflowName_" plus the workflow name; the cases below
                // replace the looked-up value.
                var displayName = WorkflowDataViewModelResources.ResourceManager.GetString("WorkflowName_" + workflowName);   

                // The cancel case and the count case test the notification's own workflow type,
                // not the override.
                if (WorkflowType == WorkflowType.AbortPrescription && DispenseDeletionType == DispenseDeletionType.Cancel)
                {
                    displayName = WorkflowDataViewModelResources.WorkflowName_PrescriptionCancelPrescriptionServiceService;
                }
                else if (WorkflowType == WorkflowType.UpdateMultiplePrescriptionService && WorkflowDataContext != null && WorkflowDataContext.AdditionnalKeys != null && WorkflowDataContext.AdditionnalKeys.Count > 0)
                {
                    // With three additional keys, the count resource is formatted with 3 as its
                    // only argument.
                    displayName = string.Format(WorkflowDataViewModelResources.WorkflowName_UpdateMultiplePrescriptionServiceCount, WorkflowDataContext.AdditionnalKeys.Count);
                }

                // A missing resource yields a visible placeholder message instead of an empty
                // name.
                return string.IsNullOrEmpty(displayName) ? string.Format("Ressource referenced by the workflow '{0}' doesn't exist.", workflowName) : displayName;
            }
        }

        /// <summary>Gets the workflow display name.</summary>
        /// <value>The workflow display name. Else, null.</value>
        public string DisplayName
        {
            get
            {
                // DisplayNameOverride returns string.Empty rather than null to suppress a name,
                // and an empty string wins over the parent's name here.
                return DisplayNameOverride ?? (ParentWorkFlow != null ? ParentWorkFlow.DisplayName : null);
            }
        }

        /// <summary> Gets or set string that will override the tag value provided by the parent workflow </summary>
        public string TagValueOverride
        {
            get;
            set;
        }
        
        /// <summary>Gets the context key's value associated to the workflow.</summary>
        /// <value>The context key's value associated to the workflow. Else, null.</value>
        public string TagValue
        {
            get
            {
                // A non-null override wins even when empty; only null falls back to the parent
                // workflow's tag.
                return TagValueOverride ?? (ParentWorkFlow != null ? ParentWorkFlow.TagValue : null);
            }
        }

        /// <summary>
        /// Triggers the TagValue property changed notification
        /// </summary>
        public void RaiseTagValue()
        {
            // TagValue has no setter, so callers changing TagValueOverride or the parent's tag
            // call this to refresh bindings.
            RaisePropertyChanged(() => TagValue);
        }
        
        /// <summary> Gets or sets message that will be displayed as a sub title of the parent's workflow tag </summary>
        public string SubTagMessage
        {
            get;
            set;
        }

        /// <summary>Gets the unique identifier of the notification in which the context is contained.</summary>
        /// <value>The notification id of this notification context.</value>
        public Guid NotificationId
        {
            get
            {
                return Notification.NotificationId;
            }
        }

        /// <summary>Gets the notification date.</summary>
        /// <value>The notification date.</value>
        public DateTime NotificationDate
        {
            get
            {
                return Notification.NotificationDate;
            }
        }

        /// <summary>Gets the notification name.</summary>
        /// <value>The notification name.</value>
        public string NotificationName
        {
            get
            {
                return Notification.NotificationName;
            }
        }

        /// <summary>
        /// Gets the notification's associated step. 
        /// The notification will also be associated to the milestone (and the resource[milestone type name]) as a subtask
        /// </summary>
        public NotificationStep? NotificationStep
        {
            get
            {
                return Notification.NotificationStep;
            }
        }

        /// <summary>
        /// Gets the associated notification
        /// </summary>
        public WorkflowNotification Notification { get; set; }

        /// <summary>Gets bring the sub workflow at which the notification belongs to in context.</summary>
        /// <value> Bring the sub workflow at which the notification belongs to in context. </value>
        public ICommand BringParentWorkflowInContext
        {
            get
            {
                return _bringParentWorkflowInContext ?? (_bringParentWorkflowInContext = new DelegateCommand(() =>
                {
                    // Re-activating a workflow that is already active is skipped, so repeated
                    // clicks change nothing.
                    if (!ApplicationContext.ActiveWorkflow.InstanceId.Equals(WorkflowDataContext.InstanceId))
                    {
                        ApplicationContext.SetActiveWorkflowContext(new ActiveWorkflowParameters(WorkflowDataContext));
                    }
                }));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the notification detail is open or closed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsDetailOpen
        {
            get
            {
                return _isDetailOpen;
            }

            set
            {
                // Unlike the other setters, this raises a change notification even when the value
                // is the same.
                _isDetailOpen = value;
                RaisePropertyChanged(() => IsDetailOpen);
            }
        }

        /// <summary>Gets the item double clicked command.</summary>
        /// <value>The item double clicked command.</value>
        public virtual ICommand NotificationDoubleClicked
        {
            get
            {
                // A new command object is built on every read, unlike
                // BringParentWorkflowInContext, which is cached.
                return new DelegateCommand<object>(delegate
                {
                    IsDetailOpen = true;
                });
            }
        }

        /// <summary>
        /// Gets or sets whether the notification will close after a click
        /// </summary>
        public bool IsNotificationClosingAfterClick
        {
            get { return _isNotificationClosingAfterClick; }

            set
            {
                if (_isNotificationClosingAfterClick != value)
                {
                    _isNotificationClosingAfterClick = value;
                    RaisePropertyChanged(() => IsNotificationClosingAfterClick);
                }
            }
        }
        #endregion

        #region Method
        /// <summary>Converts the severity value to the corresponding rank. </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>An <see cref="int" /> that represents the corresponding rank value.</returns>
        /// <exception cref="InvalidEnumArgumentException">Unsupported severity value {1} for the specified enum [{0}] in argument 'severity'.repected value {1} for the specified enum [{0}] in argument 'severity'.</exception>
        public static int SeverityToRank(FaultExceptionSeverity severity)
        {
            // The rank overloads share one scale where lower means more important, so their
            // numbers are compared across severity types; changing one shifts ordering against all
            // the others.
            switch (severity)
            {
                case FaultExceptionSeverity.Fatal:
                case FaultExceptionSeverity.Blocking:
                    return 1;

                case FaultExceptionSeverity.Information:
                    return 400;

                default:
                    // Any value without a mapped rank throws instead of getting a default place in
                    // the ordering.
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(FaultExceptionSeverity));
            }
        }

        /// <summary>Converts the severity value to the corresponding rank. </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>An <see cref="int" /> that represents the corresponding rank value.</returns>
        /// <exception cref="InvalidEnumArgumentException">Unsupported severity value {1} for the specified enum [{0}] in argument 'severity'.repected value {1} for the specified enum [{0}] in argument 'severity'.</exception>
        public static int SeverityToRank(VigilanceBlockingAlertLevel severity)
        {
            switch (severity)
            {
                case VigilanceBlockingAlertLevel.Moderate:
                    return 2;

                case VigilanceBlockingAlertLevel.Severe:
                    return 12;

                case VigilanceBlockingAlertLevel.Major:
                    return 22;

                case VigilanceBlockingAlertLevel.Unknown:
                case VigilanceBlockingAlertLevel.MonitoringDevice:
                    // Unknown and monitoring device alerts share the lowest rank of this group.
                    return 92;

                default:
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(VigilanceBlockingAlertLevel));
            }
        }

        /// <summary>Converts the severity value to the corresponding rank. </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>An <see cref="int" /> that represents the corresponding rank value.</returns>
        /// <exception cref="InvalidEnumArgumentException">Unsupported severity value {1} for the specified enum [{0}] in argument 'severity'.repected value {1} for the specified enum [{0}] in argument 'severity'.</exception>
        public static int SeverityToRank(ErrorSeverity severity)
        {
            switch (severity)
            {
                case ErrorSeverity.High:
                    return 3;

                case ErrorSeverity.Moderate:
                    return 13;

                case ErrorSeverity.Low:
                    return 23;


                default:
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(ErrorSeverity));
            }
        }

        /// <summary>Converts the severity value to the corresponding rank. </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>An <see cref="int" /> that represents the corresponding rank value.</returns>
        /// <exception cref="InvalidEnumArgumentException">Unsupported severity value {1} for the specified enum [{0}] in argument 'severity'.repected value {1} for the specified enum [{0}] in argument 'severity'.</exception>
        public static int SeverityToRank(ClaimSeverity severity)
        {
            switch (severity)
            {
                case ClaimSeverity.Blocking:
                    return 3;

                case ClaimSeverity.Overridable:
                    return 4;

                case ClaimSeverity.RejectByCnam:
                    return 14;

                case ClaimSeverity.Warning:
                    return 30;

                case ClaimSeverity.CalculatedResponse:
                    // A calculated response ranks far below every other claim severity.
                    return 200;

                default:
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(ClaimSeverity));
            }
        }

        /// <summary>Converts the severity value to the corresponding rank. </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>An <see cref="int" /> that represents the corresponding rank value.</returns>
        /// <exception cref="InvalidEnumArgumentException">Unsupported severity value {1} for the specified enum [{0}] in argument 'severity'.repected value {1} for the specified enum [{0}] in argument 'severity'.</exception>
        public static int SeverityToRank(SyncSeverity severity)
        {
            switch (severity)
            {
                case SyncSeverity.ProfileSynchronized:
                    return 1;

                case SyncSeverity.ProfileNotSynchronized:
                    return 30;

                default:
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(SyncSeverity));
            }
        }

        /// <summary>Converts the severity value to the corresponding rank. </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>An <see cref="int" /> that represents the corresponding rank value.</returns>
        /// <exception cref="InvalidEnumArgumentException">Unsupported severity value {1} for the specified enum [{0}] in argument 'severity'.repected value {1} for the specified enum [{0}] in argument 'severity'.</exception>
        public static int SeverityToRank(BroadcastSeverity severity)
        {
            switch (severity)
            {
                case BroadcastSeverity.High:
                    return 1;

                case BroadcastSeverity.Medium:
                    return 2;

                case BroadcastSeverity.Low:
                    return 3;

                default:
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(BroadcastSeverity));
            }
        }

        /// <summary>Converts the severity value to the corresponding rank. </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>An <see cref="int" /> that represents the corresponding rank value.</returns>
        /// <exception cref="InvalidEnumArgumentException">Unsupported severity value {1} for the specified enum [{0}] in argument 'severity'.repected value {1} for the specified enum [{0}] in argument 'severity'.</exception>
        public static int SeverityToRank(CancelReasonSeverity severity)
        {
            switch (severity)
            {
                case CancelReasonSeverity.Mandatory:
                    // Cancel reasons and external provider severities sit at 300 and above, below
                    // every other group.
                    return 300;

                case CancelReasonSeverity.Information:
                    return 400;

                default:
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(CancelReasonSeverity));
            }
        }

        /// <summary>Converts the severity value to the corresponding rank. </summary>
        /// <param name="severity">The severity value.</param>
        /// <returns>An <see cref="int" /> that represents the corresponding rank value.</returns>
        /// <exception cref="InvalidEnumArgumentException">Unsupported severity value {1} for the specified enum [{0}] in argument 'severity'.repected value {1} for the specified enum [{0}] in argument 'severity'.</exception>
        public static int SeverityToRank(ExternalProviderSeverity severity)
        {
            switch (severity)
            {
                case ExternalProviderSeverity.Canceled:
                    return 300;

                case ExternalProviderSeverity.Managed:
                    return 400;

                default:
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(ExternalProviderSeverity));
            }
        }

        /// <summary>
        /// Removes the notification from the open notifications based on IsClientOnlyNotification property's value
        /// </summary>
        public bool TryRemoveNotificationWithoutManaging()
        {
            // Only client-only notifications are removed locally; the rest return false and are
            // left to the workflow.
            if (!Notification.IsClientOnlyNotification)
            {
                return false;
            }

            // Remove notification from the workflow list
            ServiceLocator.Current.GetInstance<IWorkflowClientController>().DoWorkflowRemoveNotifications(new List<WorkflowNotificationRemoved>
                    {
                        new WorkflowNotificationRemoved
                        {
                            MasterWorkflowInstanceId = Notification.MasterWorkflowInstanceId,
                            NotificationId = NotificationId,
                            WorkflowInstanceId = WorkflowInstanceId,
                        }
                    });

            return true;
        }

        /// <summary>
        /// Manage a notification
        /// </summary>
        /// <param name="action">The workflow notification action to apply</param>
        /// <param name="response">The workflow notificationresponse action to apply</param>
        protected virtual void ManageNotification(WorkflowNotificationAction action, WorkflowMessage response = null, WorkflowManageNotificationRequest defaultRequest = null)
        {
            // Client-only notifications are dropped here, and nothing is sent to the workflow for
            // them.
            if (TryRemoveNotificationWithoutManaging())
            {
                return;
            }

            // A supplied default request is sent as is, and action and response are then ignored.
            WorkflowDataContext.ManageNotificationAsync(defaultRequest ?? GetWorkflowManageNotificationRequest(action,response));
        }

        /// <summary>
        /// Returns a workflow manage notification request to send to the workflow
        /// </summary>
        public virtual WorkflowManageNotificationRequest GetWorkflowManageNotificationRequest(WorkflowNotificationAction action, WorkflowMessage response = null)
        {
            return new WorkflowManageNotificationRequest
            {
                WorkflowInstanceId = WorkflowInstanceId,
                DataContract = new WorkflowNotificationResponse<WorkflowMessage>
                {
                    NotificationId = NotificationId,
                    Reason = Reason ?? string.Empty,
                    Action = action,
                    Value = response,
                }
            };
        }

        /// <summary>
        /// Gets or set the reason of a workflow notification
        /// </summary>
        /// <value>
        /// The reason.
        /// </value>
        public virtual string Reason { get; set; }

        /// <summary>Gets the name of the group in which the notification should be organized.</summary>
        /// <value>The name of the group.</value>
        public virtual string GroupName
        {
            // By default notifications are grouped by their concrete view model type name, so each
            // subclass forms its own group.
            get { return Type.ToString(); }
        }

        /// <summary> Gets the View Model type </summary>
        public Type Type
        {
            get { return GetType(); }
        }

        /// <summary> Gets or sets the patient's full name </summary>
        public string PatientFullName { get; set; }

        /// <summary> Gets or sets the patient's unique id </summary>
        public Guid PatientUniqueId { get; set; }

        public string RxNumber { get; private set; }

        /// <summary>
        /// Gets the notification grouping key
        /// </summary>
        /// <value>
        /// The notification grouping key.
        /// </value>
        public string NotificationGroupingKey
        {
            // Both accessors go through virtual methods so subclasses can derive or store the key
            // differently.
            get { return GetNotificationGroupingKey(); }

            set { SetNotificationGroupingKey(value); }
        }

        /// <summary>
        /// Sets the notification grouping key.
        /// </summary>
        /// <param name="key">The key.</param>
        protected virtual void SetNotificationGroupingKey(string key)
        {
            _notificationGroupingKey = key;
        }

        /// <summary>
        /// Gets the notification grouping key.
        /// </summary>
        /// <returns>The notification grouping key</returns>
        protected virtual string GetNotificationGroupingKey()
        {
            return _notificationGroupingKey;
        }
        #endregion
    }
}
