using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.ViewModel.Resources;
using Infrastructure.DataContract.Workflow;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Globalization;
using RequestDataNotificationViewModelResources = Pharmacy.Presentation.ViewModel.Resources.RequestDataNotificationViewModel;
using RequestAACPriceNotificationViewModelResources = Pharmacy.Presentation.ViewModel.Resources.RequestAACPriceNotificationViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// ViewModel represent a RequestDataNotification. This ViewModel will be used as the ViewModel of the
    /// <see cref="UiRequestDataNotification"/> UserControl it self. It also performs proxy call for requesting more detail
    /// (<see cref="WorkflowMessageManager"/>) or sending back response to the workflow.
    /// </summary>
    public class RequestDataNotificationViewModel : NotificationBaseViewModel
    {
        private readonly IWorkflowDataContext _workflowDataContext;
        private readonly IWorkflowMessageManager _workflowMessageManager;
        private readonly IModuleWorkflowProxy _moduleWorkflowProxy;
        private readonly WorkflowNotification _workflowNotification;
        private readonly PrintingQueueDataContract _printingQueueDataContract;
        private bool _isCounsellingSheet;
        private ICommand _cancelCounsellingSheetCommand;
        private ICommand _printCounsellingSheetCommand;
        private bool _isMessageBoxVisible;
        private readonly string _notificationName;
        private bool _isPrintPreviewOpen;
        private PrintPreviewViewModel _printPreviewViewModel;
        private UIMessageBoxViewModel _messageBoxViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestDataNotificationViewModel "/> class.
        /// </summary>
        /// <param name="workflowNotification">The workflow notification.</param>
        /// <param name="moduleWorkflowProxy">The workflow proxy for the module where the notification is originated</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <param name="workflowMessageManager">
        /// The workflow message manager. This manager contains logic to override ui behavior for some notification based
        /// on <paramref name="workflowDataContext"/>, <paramref name="moduleWorkflowProxy"/>,
        /// <paramref name="workflowNotification"/>.
        /// </param>
        public RequestDataNotificationViewModel(WorkflowNotification workflowNotification,
                                                IModuleWorkflowProxy moduleWorkflowProxy,
                                                IWorkflowDataContext workflowDataContext,
                                                IWorkflowMessageManager workflowMessageManager = null)
            : base(workflowNotification, moduleWorkflowProxy, workflowDataContext)
        {
            // The name is read before the null checks in UpdateUiMessageBoxViewModel and
            // OverrideTagValue, so a null notification throws here first.
            _notificationName = workflowNotification.NotificationName;
            _workflowDataContext = workflowDataContext;
            IsNotificationClosingAfterClick = true;

            _workflowMessageManager = workflowMessageManager;
            _workflowNotification = workflowNotification;
            _moduleWorkflowProxy = moduleWorkflowProxy;

            // Only the print-preview and counselling-sheet names get extra setup; every other name
            // relies on the message manager and the default message text.
            switch (_notificationName)
            {
                case "Prescription.Print.PrintingQueueDataContract":
                    // A notification with this name but a different payload leaves
                    // _printingQueueDataContract null, so IsPrintRequestData stays false and no
                    // preview is built.
                    _printingQueueDataContract =
                        workflowNotification.NotificationObject as PrintingQueueDataContract;

                    if (_printingQueueDataContract == null)
                        break;

                    // The container is asked for a preview bound to a one-element array holding
                    // this queue entry, overriding whatever array it would inject.
                    PrintPreviewViewModel =
                        Container.Resolve<PrintPreviewViewModel>(
                            new DependencyOverride(typeof(PrintingQueueDataContract[]),
                                                   new[] { _printingQueueDataContract }));

                    // The preview asks to close through this handler, which disposes it and then
                    // closes the notification.
                    PrintPreviewViewModel.RequestClose +=
                        PrintPreviewViewModelRequestClose;

                    break;

                case "Prescription.DisplayCounsellingSheetRequest":
                    IsCounsellingSheet = true;
                    break;
            }

            // This must run before OverrideTagValue, which reads the WorkflowMessage set here.
            UpdateUiMessageBoxViewModel();

            OverrideTagValue();
        }

        private void PrintPreviewViewModelRequestClose()
        {
            // Dispose comes before ManageNotification. The property still points at the disposed
            // preview afterwards.
            PrintPreviewViewModel.Dispose();
            ManageNotification(WorkflowNotificationAction.Closed);
        }

        /// <summary>
        /// Gets the string for request based on notification name
        /// </summary>
        /// <param name="notificationName">Name of the notification.</param>
        /// <returns></returns>
        private static string GetStringForRequest(string notificationName)
        {
            // Several names share one text, such as the two waive-and-discount names and the three
            // family-update names. Any name not listed falls back to the generic workflow message.
            switch (notificationName)
            {
                case "Prescription.Print.PrintingQueueDataContract":
                    return RequestDataNotificationViewModelResources.PrintPrescriptionRequest;
                case "Prescription.DisplayCounsellingSheetRequest":
                    return RequestDataNotificationViewModelResources.DisplayCounsellingSheetRequest;
                case "Claim.Claim.AskWaiveAndDiscountRequest":
                case "WaiveAndDiscountNotificationRequest":
                    return RequestDataNotificationViewModelResources.WaiveAndDiscount;
                case "CancelReasonNotificationRequest":
                    return RequestDataNotificationViewModelResources.CancelReason;
                case "Prescription.AACPriceRequest":
                    return RequestAACPriceNotificationViewModelResources.AACPriceRequest;
                case "DisplayUpdateFamilyConfirmation":
                case "DisplayUpdateFamilySelection":
                case "DisplayCannotUpdateFamily":
                    return RequestDataNotificationViewModelResources.UpdateFamilyCoverage;
                case "Prescription.CreatePrescription.WorkflowMessage.AskToCopyNotes":
                    return RequestDataNotificationViewModelResources.AskToCopyNotesRequest;
                case "Prescription.WorkflowMessage.PreparationAdjustmentRequest":
                    return RequestDataNotificationViewModelResources.PreparationAdjustmentRequest;
                case "Patient.CreatePatient.SamePatientSelection":
                    return RequestDataNotificationViewModelResources.SimilarPatientSelectionRequest;
                default:
                    return RequestDataNotificationViewModelResources.WorkflowMessage;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is Counselling Sheet.
        /// </summary>
        public bool IsCounsellingSheet
        {
            get { return _isCounsellingSheet; }
            set
            {
                _isCounsellingSheet = value;
                RaisePropertyChanged(() => IsCounsellingSheet);
            }
        }

        /// <summary>
        /// Gets the cancel Counselling Sheet command
        /// </summary>
        public ICommand CancelCounsellingSheetCommand
        {
            get
            {
                // Created once and cached, so the view always binds to the same command instance.
                return _cancelCounsellingSheetCommand ??
                       (_cancelCounsellingSheetCommand =
                        new DelegateCommand(() =>
                        {
                            // The monograph is closed before the response is sent, for both print
                            // and cancel.
                            EventManager.Publish(new MonographCloseEvent());
                            // The response carries no data contract, and that absence marks a
                            // cancel.
                            ManageNotification(action: WorkflowNotificationAction.Cancel,
                                               defaultRequest: new WorkflowManageNotificationRequest
                                               {
                                                   WorkflowInstanceId = WorkflowInstanceId,
                                                   DataContract =
                                                       new WorkflowNotificationResponse
                                                           <DisplayCounsellingSheetResponseDataContract>
                                                       {
                                                           NotificationId = NotificationId
                                                       }
                                               });
                        }));
            }
        }

        /// <summary>
        /// Gets the print Counselling Sheet command
        /// </summary>
        public ICommand PrintCounsellingSheetCommand
        {
            get
            {
                return _printCounsellingSheetCommand ??
                       (_printCounsellingSheetCommand =
                        new DelegateCommand(() =>
                        {
                            EventManager.Publish(new MonographCloseEvent());
                            // Both buttons send WorkflowNotificationAction.Cancel. Print differs
                            // only by carrying a data contract with UseOriginalPrintInfo set.
                            ManageNotification(action: WorkflowNotificationAction.Cancel,
                                               defaultRequest: new WorkflowManageNotificationRequest
                                               {
                                                   WorkflowInstanceId = WorkflowInstanceId,
                                                   DataContract =
                                                       new WorkflowNotificationResponse
                                                           <DisplayCounsellingSheetResponseDataContract>(
                                                           new DisplayCounsellingSheetResponseDataContract
                                                           {
                                                               UseOriginalPrintInfo = true
                                                           })
                                                       {
                                                           NotificationId = NotificationId
                                                       }
                                               });
                        }));
            }
        }

        /// <summary>
        /// Gets the Workflow manage notificationr equest.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public override WorkflowManageNotificationRequest GetWorkflowManageNotificationRequest(
            WorkflowNotificationAction action, WorkflowMessage response = null)
        {
            // For counselling sheets the base response is replaced. Only the Print action gets a
            // data contract, and any other action sends a null one, which means cancel.
            if (IsCounsellingSheet)
            {
                DisplayCounsellingSheetResponseDataContract dataContract = null;
                if (action == WorkflowNotificationAction.Print)
                {
                    dataContract = new DisplayCounsellingSheetResponseDataContract
                    {
                        UseOriginalPrintInfo = true,
                    };
                }

                return new WorkflowManageNotificationRequest()
                {
                    WorkflowInstanceId = WorkflowInstanceId,
                    DataContract = new WorkflowNotificationResponse<DisplayCounsellingSheetResponseDataContract>(dataContract)
                    {
                        NotificationId = NotificationId,
                    }
                };
            }
            return base.GetWorkflowManageNotificationRequest(action, response);
        }

        /// <summary>
        /// Gets a value indicating whether this instance has print request data.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has print request data; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrintRequestData
        {
            get { return _printingQueueDataContract != null; }
        }

        /// <summary>
        /// Gets or sets the print preview view model.
        /// </summary>
        /// <value>
        /// The print preview view model.
        /// </value>
        public PrintPreviewViewModel PrintPreviewViewModel
        {
            get { return _printPreviewViewModel; }
            set
            {
                if (_printPreviewViewModel != value)
                {
                    _printPreviewViewModel = value;
                    RaisePropertyChanged(() => PrintPreviewViewModel);
                }
            }
        }

        /// <summary>
        /// Gets the UI message box view model.
        /// </summary>
        /// <value>
        /// The UI message box view model.
        /// </value>
        public UIMessageBoxViewModel MessageBoxViewModel
        {
            get { return _messageBoxViewModel; }
            set
            {
                if (_messageBoxViewModel != value)
                {
                    _messageBoxViewModel = value;
                    RaisePropertyChanged(() => MessageBoxViewModel);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is message box visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is message box visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsMessageBoxVisible
        {
            get { return _isMessageBoxVisible; }
            set
            {
                if (_isMessageBoxVisible != value)
                {
                    _isMessageBoxVisible = value;
                    RaisePropertyChanged(() => IsMessageBoxVisible);
                }
            }
        }

        // whenever you add any new property relating to UI grouping you must add it to this property

        /// <summary>
        /// Notifications the group criteria. Returns a string which this notification will be grouped into.
        /// </summary>
        /// <value>The notification group criteria.</value>
        public string NotificationGroupCriteria
        {
            get
            {
                // Notifications are grouped by the message-box text when the manager supplied one,
                // otherwise by the localized request text.
                return MessageBoxViewModel != null
                            ? MessageBoxViewModel.MessageText
                            : Message;
            }
        }

        protected override string GetNotificationGroupingKey()
        {
            return NotificationGroupCriteria;
        }

        private void UpdateUiMessageBoxViewModel()
        {
            // If any dependency is missing, no message box is built and WorkflowMessage stays
            // null.
            if (_workflowNotification == null
                || _workflowDataContext == null
                || _moduleWorkflowProxy == null)
                return;

            WorkflowMessage = _workflowNotification.NotificationObject as WorkflowMessage;

            // This is called again on every language change, so a new message box and a new
            // callback subscription replace the previous ones.
            MessageBoxViewModel =
                _workflowMessageManager.GetUiMessageBox(_workflowNotification.NotificationName, _workflowDataContext,
                                                        _moduleWorkflowProxy,
                                                        _workflowNotification);

            // A null result means the manager does not override the UI for this notification.
            if (MessageBoxViewModel == null)
                return;

            MessageBoxViewModel.PostExecutionCallBack +=
                model =>
                {
                    // The callback reads the MessageBoxViewModel property when it runs, so it
                    // reports whatever box is current at that time. A missing id is sent as
                    // Guid.Empty.
                    _workflowMessageManager.ManageSentNotification(new[] { MessageBoxViewModel.NotificationId.GetValueOrDefault() });
                    IsMessageBoxVisible = false;
                };

            SubTagMessage = MessageBoxViewModel.SubTagMessage;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="RequestDataNotificationViewModel" /> is in the current context.
        /// </summary>
        /// <value><c>true</c> if the parent workflow is equal to the active workflow; otherwise, <c>false</c>.</value>
        public bool IsParentWorkflowInContext
        {
            get
            {
                // This throws if there is no active workflow or no data context.
                return ApplicationContext.ActiveWorkflow.InstanceId.Equals(_workflowDataContext.InstanceId);
            }
        }

        /// <summary>
        /// Gets the name of the workflow.
        /// </summary>
        /// <value>The name of the workflow.</value>
        public string WorkflowName
        {
            get
            {
                // With a data context this joins the type and tag with one space, for example
                // "Prescription 123".
                return _workflowDataContext != null
                            ? _workflowDataContext.WorkflowType + " " + _workflowDataContext.Tag
                            : string.Empty;
            }
        }

        /// <summary>
        /// Gets the notification's message.
        /// </summary>
        public string Message
        {
            get { return GetStringForRequest(_notificationName); }
        }

        /// <summary>
        /// Gets the notification's rank.
        /// </summary>
        public override int Rank
        {
            get { return (int)NotificationSpecialViewSortRank.PresciptionProcessingRequest; }
        }

        public override ICommand NotificationDoubleClicked
        {
            get
            {
                // Returns a new command that does nothing, so double-clicking is ignored for this
                // notification.
                return new DelegateCommand<object>(o => { });
            }
        }

        /// <summary>
        /// Gets the show print preview command.
        /// </summary>
        /// <value>
        /// The show print preview command.
        /// </value>
        public ICommand ShowPrintPreview
        {
            get
            {
                // Each get creates a new command, and each execution toggles the preview between
                // open and closed.
                return new DelegateCommand(() =>
                {
                    IsPrintPreviewOpen = !IsPrintPreviewOpen;
                });
            }
        }

        public WorkflowMessage WorkflowMessage { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is print preview open.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is print preview open; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrintPreviewOpen
        {
            get { return _isPrintPreviewOpen; }
            set
            {
                if (_isPrintPreviewOpen != value)
                {
                    _isPrintPreviewOpen = value;
                    RaisePropertyChanged(() => IsPrintPreviewOpen);
                }
            }
        }

        public override void OnLanguageChanged(CultureInfo e)
        {
            // The message text is re-read from resources in the new culture, and then the message
            // box is rebuilt in that culture.
            RaisePropertyChanged(() => Message);
            UpdateUiMessageBoxViewModel();
            base.OnLanguageChanged(e);
        }

        /// <summary>
        /// Overrides the tag value used in the notification UI. If null/empty it will default to the GetUIMessageBox
        /// </summary>
        private void OverrideTagValue()
        {
            if (_workflowNotification == null
                || _workflowDataContext == null
                || _moduleWorkflowProxy == null)
                return;

            if ("ProfessionalService.CreateProfessionalService.WorkflowMessage.CreateProfessionalServicePrescription"
                .Equals(_notificationName))
            {
                // This depends on WorkflowMessage, which UpdateUiMessageBoxViewModel has already
                // set.
                CreatePrecriptionWorkflowMessage message = (WorkflowMessage as CreatePrecriptionWorkflowMessage);

                if (message != null)
                {
                    // TagValues must hold at least six entries in this order: brand, strength,
                    // unit, form, quantity and refills. Fewer entries throw.
                    var values = message.TagValues;
                    var brandName = values[0];
                    var strength = values[1];
                    var strengthUnit = values[2];
                    var form = values[3];
                    int quantity;
                    // A value that is not a number parses as 0, which then takes the singular
                    // word.
                    int.TryParse(values[4], out quantity);
                    int refill;
                    int.TryParse(values[5], out refill);
                    var forSpace = GetText("forlabel");
                    var days = GetText("days");
                    var refills = GetText("refills");
                    var day = GetText("day");
                    var refillSingular = GetText("refill");

                    // For example, tags ("X","5","mg","tab","30","2") give "X 5 mg tab {for} 30
                    // {days}, 2 {refills}", where the braces stand for the localized resource
                    // words. A count of 1 or less uses the singular form.
                    TagValueOverride =
                        string.Format("{0} {1} {2} {3} {4} {5} {6}, {7} {8}",
                                      brandName, strength, strengthUnit, form, forSpace, quantity,
                                      quantity > 1 ? days : day, refill, refill > 1 ? refills : refillSingular);
                }
            }
        }

        private static string GetText(string resouceName)
        {
            return RequestDataNotificationViewModelResources.ResourceManager.GetString(resouceName);
        }
    }
}
