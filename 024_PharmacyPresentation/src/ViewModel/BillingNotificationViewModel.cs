/*
 * Presents a billing notification with buttons to modify or cancel the prescription, send
 * accumulated claims, or cancel reversal modifications. The constructor decides which Modify and
 * Cancel buttons are visible from the workflow type. Each command marks the detail as open and
 * sends a custom-action request through the workflow data context without waiting for a reply. A
 * PropertyChanged handler builds a string from the status text and the names of every true
 * Display* flag, and that string serves as the notification's grouping key. RequestMessage
 * resolves card names through an insurance data handler that is created only when first needed.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

namespace Pharmacy.Presentation.ViewModel
{
    public class BillingNotificationViewModel : NotificationBaseViewModel
    {
        private IWorkflowDataContext _workflowDataContext;
        private bool _displayWarningWaitAllWorkflowForBilling;
        private string _claimSource;

        private string _requestStatusAndButtonConfiguration;
        private bool _displayModifyRx;
        private bool _displayCancelRx;
        private bool _displaySendAccumulatedClaimsButton;

        /// <summary>
        /// Card ids copied from the notification at construction; RequestMessage turns them into
        /// names.
        /// </summary>
        private Guid[] _cardUniqueIds;

        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;
        public List<string> InsurerMessages { get; private set; }
        public StringDataContract ServerMessage { get; private set; }
        public string ClaimStatus { get; private set; }

        public bool DisplayWarningWaitAllWorkflowForBilling
        {
            get { return _displayWarningWaitAllWorkflowForBilling; }
            set
            {
                if (value == _displayWarningWaitAllWorkflowForBilling) return;

                _displayWarningWaitAllWorkflowForBilling = value;

                RaisePropertyChanged(() => DisplayWarningWaitAllWorkflowForBilling);
            }
        }

        public bool DisplaySendAccumulatedClaims
        {
            get { return _displaySendAccumulatedClaimsButton; }
            private set
            {
                if (value.Equals(_displaySendAccumulatedClaimsButton)) return;
                _displaySendAccumulatedClaimsButton = value;
                RaisePropertyChanged(() => DisplaySendAccumulatedClaims);
            }
        }

        public bool DisplayModifyRx
        {
            get { return _displayModifyRx; }
            private set
            {
                if (value.Equals(_displayModifyRx)) return;
                _displayModifyRx = value;
                RaisePropertyChanged(() => DisplayModifyRx);
            }
        }

        public bool DisplayCancelRx
        {
            get { return _displayCancelRx; }
            private set
            {
                if (value.Equals(_displayCancelRx)) return;
                _displayCancelRx = value;
                RaisePropertyChanged(() => DisplayCancelRx);
            }
        }

        public bool RequestAccepted { get; private set; }
        public bool RequestRefused { get { return !RequestAccepted; } }

        public BillingNotificationViewModel(
            WorkflowBillingNotificationDataContract notification,
            IModuleWorkflowProxy moduleWorkflowProxy,
            IWorkflowDataContext workflowDataContext,
            Func<IInsuranceDataHandler> insuranceDataHandler)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            // This is subscribed before the Display flags are set below, so their setters already
            // build the grouping string. DisplaySendAccumulatedClaims changes from false to true,
            // so the string is built at least once.
            PropertyChanged += UpdateButtonConfiguration;

            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            DisplaySendAccumulatedClaims = true;
            // && binds tighter than ||, so Modify is shown when there is no context, or when the
            // workflow is neither DispensingWithoutPrescription nor ReturnTransaction;
            // ReturnTransaction, for example, hides it.
            DisplayModifyRx = workflowDataContext == null
                || workflowDataContext.WorkflowType != WorkflowType.DispensingWithoutPrescription
                && workflowDataContext.WorkflowType != WorkflowType.ReturnTransaction;
            // Cancel needs a context whose workflow is Dispensing, a refill-prescription type or
            // DispensingWithoutPrescription; with a null context it stays false.
            DisplayCancelRx = workflowDataContext != null
                && (workflowDataContext.WorkflowType == WorkflowType.Dispensing
                    || workflowDataContext.WorkflowType.IsRefillPrescriptionWorkflow()
                    || workflowDataContext.WorkflowType == WorkflowType.DispensingWithoutPrescription);

            _cardUniqueIds = notification.CardUniqueIds;
            _workflowDataContext = workflowDataContext;
            // The factory runs only when RequestMessage meets card ids; with none, the handler is
            // never created.
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandler);
        }

        private void UpdateButtonConfiguration(object sender, PropertyChangedEventArgs e)
        {
            // Changes to other properties, including RequestStatusAndButtonConfiguration raised
            // below, return here so the rebuild does not loop.
            if (!e.PropertyName.StartsWith("Display", StringComparison.CurrentCultureIgnoreCase)) return;

            // Reflection takes the public properties of the runtime type whose names start with
            // "Display" and whose getters return bool, including
            // DisplayWarningWaitAllWorkflowForBilling. Sorting by name keeps the string stable.
            // For a Dispensing workflow the result is the SendClaim text followed by
            // "DisplayCancelRxDisplayModifyRxDisplaySendAccumulatedClaims".
            var displayedButtons = GetType().GetProperties()
                .Where(s => s.Name.StartsWith("Display", StringComparison.CurrentCultureIgnoreCase) && s.GetMethod.ReturnType == typeof(bool))
                .OrderBy(s => s.Name)
                .ToList();

            var configuration = new System.Text.StringBuilder();
            configuration.Append(RequestStatus);
            foreach (var displayedButton in displayedButtons)
            {
                if ((bool)displayedButton.GetValue(this))
                {
                    configuration.Append(displayedButton.Name);
                }
            }

            var newConfiguration = configuration.ToString();

            RequestStatusAndButtonConfiguration = newConfiguration;
        }

        public string WorkflowName
        {
            get
            {
                if (_workflowDataContext == null) return string.Empty;
                // Joins the workflow type and its Tag with a space; without a context it is empty.
                return _workflowDataContext.WorkflowType + " " + _workflowDataContext.Tag;
            }
        }

        #region NotificationBase

        public override int Rank
        {
            // Severity is always Information here, so the rank never changes.
            get { return NotificationBaseViewModel.SeverityToRank(Severity); }
        }

        public ClaimSeverity Severity
        {
            get { return ClaimSeverity.Information; }
        }

        public string Message
        {
            get
            {
                string requestStatus = RequestStatus;
                string requestMessage = RequestMessage;
                // With no card names, Message is only the status text; otherwise the names follow
                // on a new line.
                if (!string.IsNullOrEmpty(requestMessage))
                {
                    requestStatus = requestStatus + System.Environment.NewLine + requestMessage;
                }
                return requestStatus;
            }
        }

        public string RequestStatus
        {
            get
            {
                return Resources.ClaimNotificationViewModel.SendClaim;
            }
        }

        public string ClaimSource
        {
            get
            {
                // A non-empty source is shown with a " - " prefix; the setter compares against the
                // unprefixed field.
                if (!string.IsNullOrEmpty(_claimSource))
                    return " - " + _claimSource;
                else
                    return string.Empty;
            }
            private set
            {
                if (_claimSource == value) return;

                _claimSource = value;
                RaisePropertyChanged(() => ClaimSource);
            }
        }

        private IInsuranceDataHandler InsuranceDataHandler
        {
            get
            {
                return _insuranceDataHandler.Value;
            }
        }

        public string RequestMessage
        {
            get
            {
                string cardNames = string.Empty;
                if (_cardUniqueIds != null && _cardUniqueIds.Any())
                {
                    // Insurances are read again on every evaluation of RequestMessage; nothing is
                    // cached.
                    InsuranceDataContract[] insurances = InsuranceDataHandler.ReadAllWithCards();

                    // Names follow the order of the stored ids and are joined with ", ". Single
                    // throws if an id matches no card, or more than one card, across all
                    // insurances.
                    var cards = _cardUniqueIds.Select(cardUniqueId => insurances.SelectMany(i => i.Cards).Single(c => c.UniqueId == cardUniqueId).Name);
                    cardNames = string.Join(", ", cards);
                }
                return cardNames;
            }
        }

        #endregion

        #region Commands

        public ICommand ModifyRxCommand
        {
            get
            {
                // Each read returns a new command with no CanExecute check, so the button is
                // always executable; the same holds for the commands below.
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;
                    ManageNotification(WorkflowNotificationAction.BillingNotificationModifyPrescription);
                });
            }
        }

        public ICommand CancelRxCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;
                    ManageNotification(WorkflowNotificationAction.BillingNotificationCancelPrescription);
                });
            }
        }

        public ICommand CancelReversalModificationsCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;
                    ManageNotification(WorkflowNotificationAction.BillingNotificationCancelReversalModification);
                });
            }
        }

        public ICommand SendAccumulatedClaimsCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;
                    ManageNotification(WorkflowNotificationAction.BillingNotificationSendAccumulatedClaims);
                });
            }
        }

        #endregion

        #region Methods

        public override WorkflowManageNotificationRequest GetWorkflowManageNotificationRequest(WorkflowNotificationAction action, WorkflowMessage response = null)
        {
            // A null Reason is sent as an empty string, and Value stays null unless a response is
            // passed in.
            return new WorkflowManageNotificationCustomActionRequest
            {
                WorkflowInstanceId = WorkflowInstanceId,
                DataContract = new WorkflowNotificationResponse<WorkflowMessage>
                {
                    NotificationId = NotificationId,
                    Reason = Reason ?? string.Empty,
                    Action = action,
                    Value = response
                }
            };
        }

        private void ManageNotification(WorkflowNotificationAction action)
        {
            // The null argument means no completion callback is passed, so the result of the call
            // is not observed here.
            WorkflowDataContext.ManageNotificationAsync(GetWorkflowManageNotificationRequest(action), null);
        }

        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);

            // RequestStatus and Message come from resources, so bindings are told to read them
            // again in the new culture.
            RaisePropertyChanged(() => RequestStatus);
            RaisePropertyChanged(() => Message);
        }

        protected override string GetNotificationGroupingKey()
        {
            // Notifications with the same status text and the same set of visible buttons produce
            // equal keys.
            return _requestStatusAndButtonConfiguration;
        }

        public string RequestStatusAndButtonConfiguration
        {
            get { return _requestStatusAndButtonConfiguration; }
            set
            {
                if (value == _requestStatusAndButtonConfiguration) return;
                _requestStatusAndButtonConfiguration = value;
                RaisePropertyChanged(() => RequestStatusAndButtonConfiguration);
            }
        }

        #endregion Methods
    }
}
