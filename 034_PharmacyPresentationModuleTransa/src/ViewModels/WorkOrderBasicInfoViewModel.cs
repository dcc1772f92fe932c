/*
 * Shows a summary of one work order (creation date, source, invoice, payment card, taxes, delivery
 * details, notes and blocked state) and launches popups and delivery-form printing from it.
 * LoadData stores the work order and its payments and then signals that every property changed, so
 * the bound view rereads the computed getters below. The commands publish shell smart-popup events
 * through EventManager, and their response callbacks call the transaction controller or refresh or
 * close the parent. The transaction controller and printing proxy come from injected factories,
 * which are invoked only on first use. Most getters accept a null work order, but the update,
 * view-original and print handlers read _workOrder.UniqueId directly and so expect LoadData to
 * have supplied an order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class WorkOrderBasicInfoViewModel : ContainerViewModel, IWorkOrderBasicInfoViewModel
    {
        private readonly IWorkOrderBasicInfoViewModelParent _parent;
        /// <summary>
        /// Wrapping the factory in Lazy means it runs only the first time TransactionController is
        /// read, and the same instance is reused after that.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;
        private readonly Lazy<IPrintingWithoutConsultationWorkflowProxy> _printingWithoutConsultationWorkflowProxy;
        /// <summary>
        /// Set only by LoadData, and null until then. Every computed property below reads from this
        /// field.
        /// </summary>
        private WorkOrderDataContract _workOrder;
        /// <summary>
        /// The payments are used only to decide whether the update command can run.
        /// </summary>
        private List<ARPaymentDataContract> _payments;
        private string _responsibleLockWarningText;
        private ObservableCollection<WorkOrderNoteViewModel> _workOrderNotes;

        private ITransactionController TransactionController => _transactionController.Value;
        private IPrintingWithoutConsultationWorkflowProxy PrintingWithoutConsultationWorkflowProxy => _printingWithoutConsultationWorkflowProxy.Value;

        public WorkOrderBasicInfoViewModel(
            IWorkOrderBasicInfoViewModelParent parent,
            Func<ITransactionController> transactionControllerFactory,
            Func<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxyFactory)
            : base(typeof(WorkOrderBasicInfoViewModel).Name)
        {
            _parent = parent;
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            _printingWithoutConsultationWorkflowProxy = new Lazy<IPrintingWithoutConsultationWorkflowProxy>(printingWithoutConsultationWorkflowProxyFactory);

            UpdateWorkOrderBasicInfoCommand = new DelegateCommand(UpdateWorkOrderBasicInfoCommandExecute, UpdateWorkOrderBasicInfoCommandCanExecute);
            OpenChangeWorkOrderBlockedStatusPopupCommand = new DelegateCommand(OpenChangeWorkOrderBlockedStatusPopupCommandExecute);
            ViewWorkOrderNotesCommand = new DelegateCommand(ViewWorkOrderNotesCommandExecute);
            ViewOriginalWorkOrderCommand = new DelegateCommand(ViewOriginalWorkOrderCommandExecute);
            PrintWorkOrderDeliveryFormCommand = new DelegateCommand(PrintWorkOrderDeliveryFormCommandExecute);
        }

        public void LoadData(WorkOrderDataContract workOrder, List<ARPaymentDataContract> payments)
        {
            // Both fields are replaced before any change notifications are raised, so the view
            // never reads a mix of the old order and the new one.
            _workOrder = workOrder;
            _payments = payments;
            
            SetInitialFocus = true;
            // An empty property name is the INotifyPropertyChanged convention for "all properties
            // changed". It refreshes every expression-bodied getter in one call.
            RaisePropertyChanged(string.Empty);

            // The notes are always replaced with a new, possibly empty, collection. Notes from a
            // previous LoadData call never accumulate.
            WorkOrderNotes = new ObservableCollection<WorkOrderNoteViewModel>();
            if (_workOrder?.Notes != null)
            {
                // Notes are listed oldest first, whatever order the contract holds them in.
                foreach (WorkOrderNoteDataContract note in _workOrder.Notes.OrderBy(n => n.CreationDate))
                {
                    WorkOrderNotes.Add(new WorkOrderNoteViewModel(note));
                }
                RaisePropertyChanged(() => WorkOrderNotes);
            }

            // The link text depends on the note count, which has just changed.
            RaisePropertyChanged(() => ViewWorkOrderNotesLinkText);

            // Whether the command can run depends on _payments, so the bound button must be told
            // to re-query it after new payments arrive.
            UpdateWorkOrderBasicInfoCommand.RaiseCanExecuteChanged();
        }

        public bool SetInitialFocus { get; set; }

        public string ResponsibleLockWarningText
        {
            get { return _responsibleLockWarningText; }
            set 
            { 
                _responsibleLockWarningText = value; 
                RaisePropertyChanged(() => ResponsibleLockWarningText);
                // Visibility is computed from the text, so it is notified together with the text.
                RaisePropertyChanged(() => IsResponsibleLockWarningVisible);
            }
        }

        /// <summary>
        /// The warning is hidden during prescription processing even when text is set.
        /// </summary>
        public bool IsResponsibleLockWarningVisible => !string.IsNullOrEmpty(ResponsibleLockWarningText) && !IsInRxDataEntryView;

        public bool IsInRxDataEntryView => _workOrder?.Status == WorkOrderStatus.ProcessingPrescriptions;

        /// <summary>
        /// Gives 0 when no work order is loaded.
        /// </summary>
        public long WorkOrderNumber => _workOrder?.WorkOrderNum ?? 0;
        
        /// <summary>
        /// The stored date is converted to local time and then formatted using the application's
        /// active culture.
        /// </summary>
        public string CreationDateString => 
            _workOrder?.CreationDate == null
                ? string.Empty
                : _workOrder.CreationDate.ToLocalTime().GetLocalizedDateTime(ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local);
        
        public string WorkOrderSource => _workOrder == null ? string.Empty : _workOrder.Source.GetLocalizedText();
        
        public long? InvoiceNumber => _workOrder?.CurrentInvoice?.InvoiceNum;
        
        public string Comment => _workOrder?.Comment;

        public string PaymentType => _workOrder == null ? string.Empty : _workOrder.PrePayMode.GetLocalizedText();

        /// <summary>
        /// Payment details show only for the AutoCharge pre-pay mode and only when a card is attached,
        /// since an empty card string hides them.
        /// </summary>
        public bool IsPaymentInfoVisible => _workOrder?.PrePayMode == ARPrePayMode.AutoCharge && !string.IsNullOrEmpty(CreditCard);

        /// <summary>
        /// Joins the localized card type, the masked number, the expiration label and the formatted
        /// expiry date, with five spaces between the parts. It is empty when no card is attached,
        /// and that empty value hides the payment details.
        /// </summary>
        public string CreditCard => _workOrder?.PaymentCard == null ? string.Empty : $"{_workOrder.PaymentCard.CardType.GetLocalizedText()}     {_workOrder.PaymentCard.MaskedCardNumber}     {Resources.WorkOrderBasicInfoViewModel.Expiration} {_workOrder.PaymentCard.FormattedExpiryDate()}";
        
        public string Expiration => _workOrder?.PaymentCard == null ? string.Empty : _workOrder.PaymentCard.FormattedExpiryDate();
        
        public decimal? MaxPaymentAmount => _workOrder?.MaxPaymentAmount;
        
        /// <summary>
        /// False when there is no work order or no total amount. The comparison itself is done by
        /// TotalAmountExceedsMaxPaymentAmount.
        /// </summary>
        public bool IsMaxPaymentAmountExceeded => _workOrder != null && _workOrder.TotalAmount.HasValue && _workOrder.TotalAmountExceedsMaxPaymentAmount(_workOrder.TotalAmount.Value);

        /// <summary>
        /// Taxes of the work order's current invoice; 0 without one.
        /// </summary>
        public decimal FederalTaxAmount => _workOrder?.CurrentInvoice?.FederalTax ?? 0;

        public decimal ProvincialTaxAmount => _workOrder?.CurrentInvoice?.ProvincialTax ?? 0;

        public string DeliveryAddress => _workOrder?.DeliveryAddress.FormattedLabelStyle();
        
        public string DeliveryPhoneNumber => _workOrder == null ? string.Empty : PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(_workOrder.DeliveryPhoneNumber, _workOrder.DeliveryPhoneExtension);
        
        public string DeliveryNote => _workOrder?.DeliveryComment;

        public string DeliveryType => _workOrder == null ? string.Empty : _workOrder.DeliveryRouteType.GetLocalizedText();
        
        /// <summary>
        /// Unlike most text properties here, this one gives null rather than an empty string when
        /// there is no due date.
        /// </summary>
        public string DeliveryDueDateString => _workOrder?.DueDate == null ? null : _workOrder.DueDate.Value.GetLocalizedDateTime(ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local);
        
        public bool IsStoreDelivery => _workOrder?.DeliveryRouteType == DeliveryRouteType.StoreDelivery;

        public DateTime? DueDate => _workOrder?.DueDate;

        public string ViewWorkOrderNotesLinkText 
        {
            get
            {
                // Gives null when there are no notes. One note gives the single-intervention text,
                // and three notes give the Interventions format filled with 3.
                if (_workOrderNotes == null || !_workOrderNotes.Any())
                {
                    return null;
                }

                return _workOrderNotes.Count == 1
                ? Resources.WorkOrderBasicInfoViewModel.OneIntervention
                : string.Format(Resources.WorkOrderBasicInfoViewModel.Interventions, _workOrderNotes.Count);
            }
        }
        
        public ObservableCollection<WorkOrderNoteViewModel> WorkOrderNotes 
        {
            get { return _workOrderNotes; }
            set
            {
                _workOrderNotes = value;
                RaisePropertyChanged(() => WorkOrderNotes);
            }
        }

        /// <summary>
        /// Blocked is an object rather than a flag, so any non-null value counts as blocked.
        /// </summary>
        public bool IsBlocked => _workOrder?.Blocked != null;

        public string ChangeWorkOrderBlockedStatusToolTip 
        {
            get
            {
                // The tooltip describes the next action: completing the intervention when the
                // order is blocked, or documenting one when it is not.
                return IsBlocked
                    ? Resources.WorkOrderBasicInfoViewModel.CompleteIntervention
                    : Resources.WorkOrderBasicInfoViewModel.DocumentInterventionRequired;
            }
        }

        /// <summary>
        /// The delivery form can be printed only at the packaging/delivery stage.
        /// </summary>
        public bool IsPrintWorkOrderDeliveryFormVisible => _workOrder?.Status == WorkOrderStatus.PackagingDelivery;

        public DelegateCommand UpdateWorkOrderBasicInfoCommand { get; private set; }

        private void UpdateWorkOrderBasicInfoCommandExecute()
        {
            // The parent is passed along with the order id so the update popup can reach the
            // owning view model.
            var workOrderUpdateAdditionalData = new WorkOrderUpdateAdditionalData
            {
                WorkOrderUniqueId = _workOrder.UniqueId,
                ParentViewModel = _parent
            };

            ShowShellRibbonMenuSmartPopupEvent showWorkOrderUpdateEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderUpdateAdditionalData, UpdateWorkOrderDetailsResultDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderUpdate,
                AdditionalData = workOrderUpdateAdditionalData,
                ResponseCallback = response =>
                {
                    // A cancelled response or a missing result leaves everything as it is. If the
                    // dashboard tile changed, the whole parent popup closes instead of refreshing
                    // in place.
                    if (!response.IsCancelled && response.Value != null)
                    {
                        if (response.Value.IsDashboardTileChanged)
                        {
                            CloseParentPopup();
                        }
                        else
                        {
                            _parent?.RefreshCurrentWorkOrder();
                        }
                    }
                }
            };

            EventManager.Publish(showWorkOrderUpdateEvent);
        }

        /// <summary>
        /// Blocks editing while a payment is being processed. It is re-evaluated only when LoadData
        /// raises CanExecuteChanged.
        /// </summary>
        private bool UpdateWorkOrderBasicInfoCommandCanExecute() =>
            !_workOrder.IsPaymentProcessing(_payments);

        public DelegateCommand OpenChangeWorkOrderBlockedStatusPopupCommand { get; private set; }

        private void OpenChangeWorkOrderBlockedStatusPopupCommandExecute()
        {
            // Without a loaded order there is no blocked state to change, so the popup is not
            // opened.
            if (_workOrder == null)
            {
                return;
            }

            // The popup receives the current blocked state and the live notes collection that this
            // view model displays.
            AddWorkOrderInterventionAdditionalData additionalData = new AddWorkOrderInterventionAdditionalData
            {
                Blocked = _workOrder.Blocked != null,
                WorkOrderNotes = WorkOrderNotes
            };

            ShowShellRibbonMenuSmartPopupEvent showInterventionPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AddWorkOrderInterventionAdditionalData, AddWorkOrderInterventionResponse>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AddWorkOrderIntervention,
                AdditionalData = additionalData,
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled && response.Value != null)
                    {
                        // The new blocked state and note come from the popup, not from the current
                        // order.
                        ChangeWorkOrderBlockedStatusRequestDataContract request = new ChangeWorkOrderBlockedStatusRequestDataContract
                        {
                            WorkOrderUniqueId = _workOrder.UniqueId,
                            Blocked = response.Value.Blocked, 
                            Note = response.Value.Note
                        };
                        
                        // The change is sent, and then the parent popup closes. This view model
                        // does not reload its own data here.
                        TransactionController.ChangeWorkOrderBlockedStatus(request);
                        _parent?.ClosePopup();
                    }
                }
            };

            EventManager.Publish(showInterventionPopupEvent);
        }

        public DelegateCommand ViewWorkOrderNotesCommand { get; private set; }

        private void ViewWorkOrderNotesCommandExecute()
        {
            // The raw notes are passed unsorted. They are null when no work order is loaded.
            ShowShellRibbonMenuSmartPopupEvent viewWorkOrderNotesEvent = new ShowShellRibbonMenuSmartPopupEventWithData<List<WorkOrderNoteDataContract>>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ViewWorkOrderNotes,
                AdditionalData = _workOrder?.Notes
            };

            EventManager.Publish(viewWorkOrderNotesEvent);
        }

        public DelegateCommand ViewOriginalWorkOrderCommand { get; private set; }

        private void ViewOriginalWorkOrderCommandExecute()
        {
            ShowShellRibbonMenuSmartPopupEvent viewWorkOrderNotesEvent = new ShowShellRibbonMenuSmartPopupEventWithData<Guid>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ViewOriginalWorkOrder,
                AdditionalData = _workOrder.UniqueId
            };

            EventManager.Publish(viewWorkOrderNotesEvent);
        }

        public DelegateCommand PrintWorkOrderDeliveryFormCommand { get; private set; }

        private void PrintWorkOrderDeliveryFormCommandExecute()
        {
            // The receipt template is the default whenever the configuration does not select the
            // label format.
            var printingTemplateType = PrintingTemplateType.WorkOrderDeliveryReceiptAlt;
            // The label template is used only when configured; any other setting falls back to
            // the receipt.
            if (ViewModelFactory.ApplicationContext.GetConfiguration<WorkOrderDeliveryFormPrintingFormat>(
                    ConfigurationProperty.WorkOrderDeliveryFormPrintingFormat) == WorkOrderDeliveryFormPrintingFormat.Label)
            {
                printingTemplateType = PrintingTemplateType.WorkOrderDeliveryLabel;
            }

            // Fax is always false here, so the form always goes to the printer.
            var sendToFax = false;
            var sendToPrinter = !sendToFax;

            // One copy is printed. Whether the total amount is left off is read from configuration
            // each time the command runs.
            PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(new PrintingWorkOrderDeliveryFormParamDataContract(printingTemplateType)
            {
                NumberOfCopies = 1,
                ExcludeTotalAmount = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.WorkOrderDeliveryFormExcludeTotalAmount),
                WorkOrderUniqueId = _workOrder.UniqueId
            }, sendToPrinter, sendToFax);
        }

        /// <summary>
        /// The null-conditional lets the popup-closing step do nothing when no parent was supplied.
        /// </summary>
        private void CloseParentPopup()
        {
            _parent?.ClosePopup();
        }
    }
}
