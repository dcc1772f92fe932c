/*
 * Turns a workflow DIS notification into a view model that ranks the notification by severity,
 * decides which action buttons to show, and builds localized status and issue text. The
 * constructor copies the response and the notification's permissions, derives Severity from the
 * response status, then sets the Display flags. Each Display setter raises PropertyChanged, and a
 * handler attached in the constructor uses it to rebuild NotificationGroupingKey from
 * RequestStatus and the Display flags that are true. Every command opens the detail and passes its
 * action to ManageNotification, which either defers to the base class or opens issue-management or
 * license-matching views through the lazily created interaction service.
 * GetWorkflowManageNotificationRequest applies the same accepted-case test before it builds the
 * request.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.DIS;
using DisNotificationViewModelResources = Pharmacy.Presentation.ViewModel.Resources.DisNotificationViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Rank, RequestStatus, Message, IsManageable and the action branching all read Severity, which
    /// is set once in the constructor.
    /// </summary>
    public class DisNotificationViewModel : NotificationBaseViewModel
    {
        /// <summary>
        /// Nom du produit a éviter, de l'ingrédients médicinal à éviter ou du médicament à utilisé en remplacement d'un produit générique
        /// </summary>
        public StringDataContract Name { get; private set; }

        /// <summary>
        /// Resultat de l'evaluation la plus severe parmi toutes les issues
        /// </summary>
        public DisResponseStatus Status { get; private set; }

        /// <summary>
        /// Issues retournées suite à l'evaluation de la prescription ou de certains types
        /// de rapports
        /// </summary>
        public List<DisIssue> Issues { get; private set; }

        /// <summary>
        /// Detail 
        /// </summary>
        public StringDataContract Detail { get; private set; }

        /// <summary>
        /// Resultats fournis par DIS suite à l'evaluation de la prescription ou de certains types
        /// </summary>
        public DisIssueManagementListDataContract IssueManagement { get; private set; }

        /// <summary>
        /// Dernier issueManagementId pour les issues non traitées
        /// </summary>
        public DataContractBase IssueManagementId { get; private set; }

        /// <summary>
        /// Indique si l'evaluation peut être queueé
        /// </summary>
        public bool CanQueue { get; private set; }

        /// <summary>
        /// Indique si l'evaluation peut être annulé
        /// </summary>
        public bool CanCancel { get; private set; }

        /// <summary>
        /// Indique si l'evaluation peut être modifiée.
        /// </summary>
        public bool CanModify { get; private set; }

        /// <summary>
        /// Indique si l'evaluation peut être reprise.
        /// </summary>
        public bool CanRetry { get; private set; }
        /// <summary>
        /// These permissions are copied from the notification in the constructor. The Display flags
        /// below combine them with the response status and the workflow type.
        /// </summary>
        public bool CanManageIssues { get; private set; }
        public bool CanOk { get; private set; }
        public bool CanContinue { get; private set; }
        public bool CanLinkLicense { get; private set; }

        private bool _displayOk;
        /// <summary>
        /// Each Display setter raises PropertyChanged with a name starting with "Display", and that
        /// triggers UpdateNotificationGroupingKey to rebuild the grouping key.
        /// </summary>
        public bool DisplayOk
        {
            get { return this._displayOk; }
            private set
            {
                this._displayOk = value;
                this.RaisePropertyChanged(() => this.DisplayOk);
            }
        }

        private bool _displayQueuing;
        public bool DisplayQueuing
        {
            get { return this._displayQueuing; }
            private set
            {
                this._displayQueuing = value;
                this.RaisePropertyChanged(() => this.DisplayQueuing);
            }
        }

        private bool _displayRetry;
        public bool DisplayRetry
        {
            get { return this._displayRetry; }
            private set
            {
                this._displayRetry = value;
                this.RaisePropertyChanged(() => this.DisplayRetry);
            }
        }

        private bool _displayModify;
        public bool DisplayModify
        {
            get { return this._displayModify; }
            private set
            {
                this._displayModify = value;
                this.RaisePropertyChanged(() => this.DisplayModify);
            }
        }

        private bool _displayCancel;
        public bool DisplayCancel
        {
            get { return this._displayCancel; }
            private set
            {
                this._displayCancel = value;
                this.RaisePropertyChanged(() => this.DisplayOk);
            }
        }

        private bool _displayManageIssue;
        public bool DisplayManageIssue
        {
            get { return this._displayManageIssue; }
            private set
            {
                this._displayManageIssue = value;
                this.RaisePropertyChanged(() => this.DisplayCancel);
            }
        }

        private bool _displayContinue;
        public bool DisplayContinue
        {
            get { return this._displayContinue; }
            private set
            {
                this._displayContinue = value;
                this.RaisePropertyChanged(() => this.DisplayContinue);
            }
        }
        private bool _displayLinkLicense;
        public bool DisplayLinkLicense
        {
            get { return this._displayLinkLicense; }
            private set
            {
                this._displayLinkLicense = value;
                this.RaisePropertyChanged(() => this.DisplayLinkLicense);
            }
        }
        /// <summary>
        /// Assigned at the end of the constructor, so it stays null until then. WorkflowName and
        /// the Ok branches of the action handling read it.
        /// </summary>
        IWorkflowDataContext _workflowDataContext;
        /// <summary>
        /// Wraps the injected factory so the service is created only on the first read of
        /// DisInteractionService, which happens in the issue-management and license-link paths, not
        /// during construction.
        /// </summary>
        readonly Lazy<IDisInteractionService> _disInteractionService;
        protected IDisInteractionService DisInteractionService { get { return _disInteractionService.Value; } }

        public DisNotificationViewModel(WorkflowDisNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext, Func<IDisInteractionService> disInteractionService) : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            // Attached before the argument checks and before any Display flag is set, so every
            // Display assignment below already rebuilds the grouping key.
            PropertyChanged += UpdateNotificationGroupingKey;
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }
            // The response is required. Unlike Name, Issues and Detail below, it has no fallback
            // value.
            if (notification.Response == null)
            {
                // DIS Response must be present
                throw new InvalidOperationException();
            }

            this._disInteractionService = new Lazy<IDisInteractionService>(disInteractionService);

            // Empty defaults let Message and ErrorMessage read Current and enumerate Issues
            // without null checks.
            this.Name = notification.Response.Name ?? new StringDataContract();
            this.Status = notification.Response.Status;
            this.Issues = notification.Response.Issues ?? new List<DisIssue>(0);
            this.Detail = notification.Response.Detail ?? new StringDataContract();
            // IssueManagement and IssueManagementId are kept as they come and may be null. With no
            // issue management data, ManageNotification and GetWorkflowManageNotificationRequest
            // treat AcceptedWithIssues as issues without a storage intent.
            this.IssueManagement = notification.Response.IssueManagement;
            this.IssueManagementId = notification.Response.IssueManagementId;
            this.CanQueue = notification.CanQueueAction;
            this.CanCancel = notification.CanCancelAction;
            this.CanModify = notification.CanModifyRecord;
            this.CanRetry = notification.CanRetryAction;
            this.CanManageIssues = notification.CanManageIssues;
            this.CanOk = notification.CanOk;
            this.CanContinue = notification.CanContinueAction;
            this.CanLinkLicense = notification.CanLinkLicenseAction;

            // Both communication-error statuses collapse into one severity. Any status without its
            // own case, such as Success or ServiceFoundMultipleMatches, becomes
            // DisEvaluationNotCompleted. This runs before the Display flags are set because each
            // of their setters rebuilds the grouping key, and that reads RequestStatus, which
            // depends on Severity.
            switch (notification.Response.Status)
            {
                case DisResponseStatus.CommunicationError:
                case DisResponseStatus.EliotCommunicationError:
                    this.Severity = DisSeverity.CommunicationError;
                    break;
                case DisResponseStatus.ProcessingError:
                    this.Severity = DisSeverity.ProcessingError;
                    break;
                case DisResponseStatus.EliotError:
                    this.Severity = DisSeverity.EliotError;
                    break;
                case DisResponseStatus.Accepted:
                    // An accepted evaluation that still returned issues is ranked as AcceptedWithIssues
                    // rather than as a plain success.
                    this.Severity = this.Issues.Any() ? DisSeverity.AcceptedWithIssues : DisSeverity.Accepted;
                    break;
                case DisResponseStatus.Queued:
                    this.Severity = DisSeverity.Queued;
                    break;
                case DisResponseStatus.ManagedByQueue:
                    this.Severity = DisSeverity.ManagedByQueue;
                    break;
                default:
                    this.Severity = DisSeverity.DisEvaluationNotCompleted;
                    break;
            }

            // These four statuses count as success for button selection. Success itself is not
            // among them, so a Success response can still show Modify, Continue or Cancel.
            var successDisResposes = (this.Status == DisResponseStatus.Accepted)
                || (this.Status == DisResponseStatus.Queued)
                || (this.Status == DisResponseStatus.ManagedByQueue)
                || (this.Status == DisResponseStatus.OrderRoutedWithoutEnoughInformationForEliotCheck);

            // Ok shows whenever it is permitted or the response is a success. Modify and Continue
            // need their permission, a workflow other than DisplayPrescriptionEvent, and a
            // non-success status.
            this.DisplayOk = this.CanOk || successDisResposes;
            this.DisplayModify = this.CanModify && workflowDataContext.WorkflowType != WorkflowType.DisplayPrescriptionEvent && !successDisResposes;
            this.DisplayContinue = this.CanContinue && workflowDataContext.WorkflowType != WorkflowType.DisplayPrescriptionEvent && !successDisResposes;
            // Linking a license is only offered when the service matched several professionals.
            this.DisplayLinkLicense = this.CanLinkLicense && this.Status == DisResponseStatus.ServiceFoundMultipleMatches;
            // Retry and Queue are offered only for the two communication-error statuses, and each
            // also needs its own permission.
            this.DisplayRetry = this.CanRetry && (this.Status == DisResponseStatus.CommunicationError || this.Status == DisResponseStatus.EliotCommunicationError);
            this.DisplayQueuing = this.CanQueue && (this.Status == DisResponseStatus.CommunicationError || this.Status == DisResponseStatus.EliotCommunicationError);
            // Cancel shows for a Success status in DisplayPrescriptionEvent workflows, or when it
            // is permitted, Queue is not shown and the status is not a success. Example:
            // CommunicationError with CanQueue and CanCancel both true makes DisplayQueuing true,
            // so DisplayCancel is false outside that first case.
            this.DisplayCancel = (workflowDataContext.WorkflowType == WorkflowType.DisplayPrescriptionEvent && this.Status == DisResponseStatus.Success) || (this.CanCancel && !this.DisplayQueuing && !successDisResposes);
            // Managing issues needs an IssueManagementId, an active province other than Prince
            // Edward Island, and an Accepted or Success status.
            this.DisplayManageIssue = this.IssueManagementId != null && ApplicationContext.ActiveProvince != EnumCanadaProvince.PrinceEdwardIsland && (this.Status == DisResponseStatus.Accepted || this.Status == DisResponseStatus.Success);

            // Until this assignment runs, WorkflowName returns an empty string.
            this._workflowDataContext = workflowDataContext;
        }

        /// <summary>
        /// Built as the workflow type name, a space, then the context Tag. Returns empty while no
        /// context is stored.
        /// </summary>
        public string WorkflowName
        {
            get
            {
                if (this._workflowDataContext == null)
                {
                    return string.Empty;
                }
                return this._workflowDataContext.WorkflowType.ToString() + " " + this._workflowDataContext.Tag;
            }
        }

        /// <summary>
        /// Every severity except plain Accepted counts as manageable. Plain Accepted counts only
        /// when the manage-issue button is shown.
        /// </summary>
        public bool IsManageable
        {
            get
            {
                return this.Severity != DisSeverity.Accepted || this.DisplayManageIssue;
            }
        }

        /// <summary>
        /// Severité de la reponse
        /// </summary>
        public DisSeverity Severity { get; private set; }

        /// <summary>
        /// Classement à apposer sur les notifications
        /// </summary>
        public override int Rank { get { return this.SeverityToRank(this.Severity); } }

        /// <summary>
        /// Errors get the lowest numbers (3 and 4), queued outcomes 14, accepted with issues 20 and
        /// plain acceptance 30. The constructor only assigns severities listed here, so Rank does
        /// not reach the throwing default for them.
        /// </summary>
        public int SeverityToRank(DisSeverity severity)
        {
            switch (severity)
            {
                case DisSeverity.CommunicationError:
                case DisSeverity.ProcessingError:
                    return 3;
                case DisSeverity.DisEvaluationNotCompleted:
                case DisSeverity.EliotError:
                    return 4;
                case DisSeverity.Queued:
                case DisSeverity.ManagedByQueue:
                    return 14;
                case DisSeverity.AcceptedWithIssues:
                    return 20;
                case DisSeverity.Accepted:
                    return 30;
                default:
                    throw new InvalidEnumArgumentException("severity", (int)severity, typeof(DisSeverity));
            }
        }

        /// <summary>
        /// Starts from RequestStatus. If the product name is non-empty, it appends the name and
        /// then the detail, each on its own line. Example: status text S, name N and detail D give
        /// "S⏎N⏎D". With an empty name, the detail is left out as well.
        /// </summary>
        public string Message
        {
            get
            {
                var message = RequestStatus;
                if (!string.IsNullOrEmpty(this.Name.Current))
                {
                    message = message + Environment.NewLine + this.Name.Current + Environment.NewLine + this.Detail.Current;
                }
                return message;
            }
        }


        /// <summary>
        /// Only visible issues contribute. Each one uses its localized text, formatted with the
        /// localized parameters when there is at least one. Without localized text it falls back to
        /// the raw Text. Each entry ends with a newline, and the entries are concatenated in order.
        /// The result is empty when no issue is visible.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return (from issue in this.Issues
                        where issue.Visible
                        select
                            (issue.TextLocalized != null ?
                          (issue.TextLocalizedParameters != null && issue.TextLocalizedParameters.Length > 0 ?
                          string.Format(issue.TextLocalized.Current, issue.TextLocalizedParameters) :
                          issue.TextLocalized.Current)
                          : issue.Text) + Environment.NewLine).Aggregate(string.Empty, (errorMessage, issue) => errorMessage + issue);
            }
        }

        public string RequestStatus
        {
            get
            {
                // Both Accepted and AcceptedWithIssues show the accepted text. Every status without
                // its own case, including incomplete evaluations, shows the refused text.
                switch (Severity)
                {
                    case DisSeverity.CommunicationError:
                        return DisNotificationViewModelResources.DisCommunicationError;
                    case DisSeverity.Accepted:
                    case DisSeverity.AcceptedWithIssues:
                        return DisNotificationViewModelResources.DisAccepted;
                    case DisSeverity.Queued:
                        return DisNotificationViewModelResources.DisQueued;
                    case DisSeverity.ManagedByQueue:
                        return DisNotificationViewModelResources.DisManagedByQueue;
                    case DisSeverity.ProcessingError:
                        return DisNotificationViewModelResources.DisProcessingError;
                    case DisSeverity.EliotError:
                        return DisNotificationViewModelResources.DisProfileOutDated;
                    default:
                        return DisNotificationViewModelResources.DisRefused;
                }
            }
        }

        /// <summary>
        /// Action 
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                // A new DelegateCommand is built on every read of the property. Like the other
                // commands, it opens the detail before passing its action to ManageNotification.
                return new DelegateCommand<object>(o =>
				{
					this.IsDetailOpen = true;
					this.ManageNotification(WorkflowNotificationAction.Ok);
				});
            }
        }

        /// <summary>
        /// Action 
        /// </summary>
        public ICommand QueuingCommand
        {
            get
            {
                // Queue reaches ManageNotification like the other actions. With a
                // communication-error severity it falls to the final branch and goes straight to
                // the base handler.
                return new DelegateCommand<object>(o =>
                    {
						this.IsDetailOpen = true;
						this.ManageNotification(WorkflowNotificationAction.Queue);
                    });
            }
        }

        /// <summary>
        /// Action 
        /// </summary>
        public ICommand ManageIssueCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                    {
                        this.IsDetailOpen = true;
                        this.ManageNotification(WorkflowNotificationAction.ManageIssue);
                    });
            }
        }

        /// <summary>
        /// Action 
        /// </summary>
        public ICommand ModifyCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                    {
                        this.IsDetailOpen = true;
                        this.ManageNotification(WorkflowNotificationAction.Modify);
                    });
            }
        }

        /// <summary>
        /// Action 
        /// </summary>
        public ICommand RetryCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                    {
						this.IsDetailOpen = true;
						this.ManageNotification(WorkflowNotificationAction.Retry);
                    });
            }
        }

        /// <summary>
        /// Evaluer plus tard
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                    {
                        this.IsDetailOpen = true;
                        this.ManageNotification(WorkflowNotificationAction.Cancel);
                    });
            }
        }

        /// <summary>
        /// Continue is only displayed for non-success statuses outside DisplayPrescriptionEvent
        /// workflows. It follows the same open-detail-then-dispatch pattern.
        /// </summary>
        public ICommand ContinueCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    this.IsDetailOpen = true;
                    this.ManageNotification(WorkflowNotificationAction.Continue);
                });
            }
        }

        /// <summary>
        /// LinkLicense has its own branch in ManageNotification, which opens the professional match
        /// search instead of answering the workflow directly.
        /// </summary>
        public ICommand LinkLicenseCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    this.IsDetailOpen = true;
                    this.ManageNotification(WorkflowNotificationAction.LinkLicense);
                });
            }
        }

        /// <summary>
        /// These three properties are computed from resource strings and localized issue text.
        /// Announcing them makes bindings read them again in the new culture.
        /// </summary>
        public override void OnLanguageChanged(System.Globalization.CultureInfo e)
        {
            base.OnLanguageChanged(e);
            this.RaisePropertyChanged(() => this.RequestStatus);
            this.RaisePropertyChanged(() => this.Message);
            this.RaisePropertyChanged(() => this.ErrorMessage);
        }

        /// <summary>
        /// Plain acceptance, and acceptance with issues when no issue carries a storage intent, go
        /// straight to the base request. Otherwise, Ok in the listed prescription workflows first
        /// clears the stored issue-management request, and ManageIssue opens the management view.
        /// The base request is built in every case.
        /// </summary>
        public override WorkflowManageNotificationRequest GetWorkflowManageNotificationRequest(WorkflowNotificationAction action, WorkflowMessage response = null)
        {
            // Example: an AcceptedWithIssues severity where every entry of
            // IssueManagementCollection has StorageIntent false takes this early return, exactly
            // as if IssueManagement were null.
            if (Severity == DisSeverity.Accepted
                || (Severity == DisSeverity.AcceptedWithIssues && (this.IssueManagement == null || this.IssueManagement.IssueManagementCollection.All(i => !i.StorageIntent))))
                return base.GetWorkflowManageNotificationRequest(action, response);

            if (action == WorkflowNotificationAction.Ok
                && ((this._workflowDataContext.WorkflowType == WorkflowType.AddRenewalRequestFromDigitalPrescription)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.Prescription)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.PrescriptionTransfer)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.PharmacyRefillRenewalRequestWorkflow)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.RenewalRequestFromPatient)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.RenewalRequestFromPrescriberWithoutApproval)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.UpdatePrescription)))
            {
                // Clears the context entry under this key before the Ok request is built, in the
                // same workflow types that ManageNotification lists.
                this._workflowDataContext.SetData("DIS.Prescription.DisAddIssueManagementRequest", null);
            }
            else if(action == WorkflowNotificationAction.ManageIssue)
            {
                // The management list is stamped with the current workflow instance and the last
                // unhandled issue management id before it is shown.
                IssueManagement.WorkflowInstanceId = WorkflowDataContext.InstanceId;
                IssueManagement.IssueManagementId = IssueManagementId;
                DisInteractionService.ShowIssueManagementView(WorkflowDataContext.InstanceId, IssueManagement);
            }

            return base.GetWorkflowManageNotificationRequest(action, response);
        }

        /// <summary>
        /// Uses the same accepted test as GetWorkflowManageNotificationRequest. When issues are
        /// pending, ManageIssue and LinkLicense open views through the interaction service instead
        /// of answering the workflow right away, and Ok in prescription workflows first clears the
        /// stored issue-management request.
        /// </summary>
        private void ManageNotification(WorkflowNotificationAction action)
        {
            //Cas où il n'y a pas d'alerte ou que des warnings
            if (Severity == DisSeverity.Accepted
                || (Severity == DisSeverity.AcceptedWithIssues && (IssueManagement == null || IssueManagement.IssueManagementCollection.All(i => !i.StorageIntent))))
            {
                base.ManageNotification(action);
            }
            //Cas ou il y a des alertes
            else if (action == WorkflowNotificationAction.ManageIssue)
            {
                // Opening the view is the whole handling here. No base action is sent from this
                // branch.
                IssueManagement.WorkflowInstanceId = WorkflowDataContext.InstanceId;
                IssueManagement.IssueManagementId = IssueManagementId;
                DisInteractionService.ShowIssueManagementView(WorkflowDataContext.InstanceId, IssueManagement);
            }
            else if (action == WorkflowNotificationAction.LinkLicense)
            {
                // The callback runs after a professional is matched. It clears the stored
                // issue-management request and then sends Retry through the base handler. It calls
                // base directly, so the branches of this method are not run again for the retry.
                DisInteractionService.ShowDisMatchSearchHealthProfessionalView(WorkflowDataContext.InstanceId, Notification.NotificationId,
                    () =>
                    {
                        this._workflowDataContext.SetData("DIS.Prescription.DisAddIssueManagementRequest", null);
                        base.ManageNotification(WorkflowNotificationAction.Retry);
                    });
            }
            else if (action == WorkflowNotificationAction.Ok
                && ((this._workflowDataContext.WorkflowType == WorkflowType.AddRenewalRequestFromDigitalPrescription)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.Prescription)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.PrescriptionTransfer)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.PharmacyRefillRenewalRequestWorkflow)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.RenewalRequestFromPatient)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.RenewalRequestFromPrescriberWithoutApproval)
                    || (this._workflowDataContext.WorkflowType == WorkflowType.UpdatePrescription)))
            {
                // The stored issue-management request is cleared before Ok is forwarded, so the
                // workflow continues without it.
                this._workflowDataContext.SetData("DIS.Prescription.DisAddIssueManagementRequest", null);
                base.ManageNotification(action);
            }
            else
            {
                base.ManageNotification(action);
            }
        }

        /// <summary>
        /// Ignores changes to properties whose names do not start with "Display"
        /// (case-insensitive). It collects the public bool Display properties by reflection, sorts
        /// them by name, and appends the names of the true ones after RequestStatus. Example:
        /// accepted status text A with DisplayOk and DisplayManageIssue true gives
        /// "ADisplayManageIssueDisplayOk". Notifications with the same status text and the same
        /// shown buttons therefore get the same key.
        /// </summary>
        protected void UpdateNotificationGroupingKey(object sender, PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.StartsWith("Display", StringComparison.InvariantCultureIgnoreCase))
                return;

            // Reflection runs on the runtime type, so public bool Display properties of derived
            // classes are also included.
            var keyProperties =
                GetType().GetProperties()
                    .Where(s => s.Name.StartsWith("Display", StringComparison.InvariantCultureIgnoreCase))
                    .Where(s => s.GetMethod.ReturnType == typeof(bool))
                    .OrderBy(s => s.Name).ToList();

            var key = new StringBuilder();
            key.Append(RequestStatus);

            foreach (PropertyInfo info in keyProperties)
            {
                if ((bool)info.GetValue(this))
                    key.Append(info.Name);
            }

            var notificationGroupingKey = key.ToString();

            NotificationGroupingKey = notificationGroupingKey;
        }
    }
}
