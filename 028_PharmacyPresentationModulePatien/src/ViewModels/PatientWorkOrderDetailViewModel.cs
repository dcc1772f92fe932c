/*
 * Backs a tabbed detail panel for one selected patient work order. RefreshView takes the selected
 * item and clears every tab collection. It then asks the work order controller for details,
 * patients, recipients, notes, tasks and notes, and the callback fills the collections from the
 * result. The Loading flag, the selected item and the cached AR details and payments together
 * decide whether the refund, print, copy, edit and open-popup commands are visible and enabled.
 * Command actions publish smart-popup events or start the patient-file workflow, and some popup
 * responses call RefreshView again. ParentCompositeViewModel must be assigned before RefreshView
 * or Loading is used.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Notification;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Helper;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.EventsHistory.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface.Printing;
using PatientWorkOrderDetailViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientWorkOrderDetailViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Represents base ViewModel for patient work order detail.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientWorkOrderDetailViewModel, IPatientWorkOrderDetailViewModel>))]
    public class PatientWorkOrderDetailViewModel : ContainerViewModel, IPatientWorkOrderDetailViewModel
    {
        #region Fields

        /// <summary>
        /// Lazy wrappers that the constructor builds from the injected factories. Each controller
        /// or proxy is created on the first read of its property, and that same instance is
        /// returned afterwards.
        /// </summary>
        private readonly Lazy<IPatientWorkOrderController> _patientWorkOrderControllerFactory;

        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        /// <summary>
        /// The two child view models are obtained through GetViewModelFactory in the constructor.
        /// They are read only through the OriginalWorkOrderViewModel and
        /// PatientWorkOrderEventsHistory properties.
        /// </summary>
        private readonly Lazy<IOriginalWorkOrderViewModel> _originalWorkOrderViewModel;

        private readonly Lazy<IEventsHistoryViewModel> _patientWorkOrderEventsHistory;

        /// <summary>
        /// The item most recently passed to RefreshView, or null. The display properties read
        /// through it with null-conditional access, so they return null or false while nothing is
        /// selected. The ReadAllForWorkOrder callback compares against it by reference to drop
        /// stale results.
        /// </summary>
        private PatientWorkOrderItemViewModel _selectedWorkOrder;

        /// <summary>
        /// AR details and payments from the last accepted read result. The CurrentInvoice setter
        /// filters them per invoice, and the refund checks read them. RefreshView does not clear
        /// them, so they keep the previous order's data until a non-null result replaces them.
        /// </summary>
        private List<ARDetailDataContract> _arDetails;

        private List<ARPaymentDataContract> _payments;

        /// <summary>
        /// The whole last accepted read result. RefreshView resets it to null, so ShowWorkOrderCopy
        /// does nothing between the start of a refresh and the arrival of its data.
        /// </summary>
        private ReadAllForWorkOrderResultDataContract _readAllForWorkOrderResult;

        /// <summary>
        /// Represents backing field for the selected tab index of the work order.
        /// </summary>
        private int _tabSelectedIndex;

        /// <summary>
        /// Represents backing field for work orders details collection for order tab.
        /// </summary>
        private ObservableCollection<PatientWorkOrderDetailItemViewModel> _workOrderCurrentDetailCollection;

        /// <summary>
        /// Represents backing field for patients collection.
        /// </summary>
        private ObservableCollection<WorkOrderPatientViewModel> _workOrderPatientCollection;

        /// <summary>
        /// Represents backing field for notification recipients collection.
        /// </summary>
        private ObservableCollection<PatientWorkOrderNotificationRecipientViewModel> _workOrderNotificationRecipientCollection;

        /// <summary>
        /// Represents backing field for notes collection.
        /// </summary>
        private ObservableCollection<WorkOrderNoteViewModel> _workOrderNoteCollection;

        /// <summary>
        /// Represents backing field for active rx data entry task collection.
        /// </summary>
        private ObservableCollection<PatientWorkOrderDetailRxDataEntryTaskViewModel> _activeRxDataEntryTaskCollection;

        /// <summary>
        /// Represents backing field for work order invoices collection.
        /// </summary>
        private ObservableCollection<PatientWorkOrderInvoiceItemViewModel> _workOrderInvoiceCollection;

        /// <summary>
        /// Represents backing field for current invoice on the invoices tab.
        /// </summary>
        private PatientWorkOrderInvoiceItemViewModel _currentInvoice;

        /// <summary>
        /// Represents backing field for work orders details collection for current invoice on the invoices tab.
        /// </summary>
        private ObservableCollection<PatientWorkOrderDetailItemViewModel> _workOrderDetailCollection;

        /// <summary>
        /// Represents backing field for payments collection for current invoice on the invoices tab.
        /// </summary>
        private ObservableCollection<PatientWorkOrderPaymentItemViewModel> _workOrderPaymentCollection;

        /// <summary>
        /// Represents backing field for work order deliveries collection.
        /// </summary>
        private ObservableCollection<PatientWorkOrderDeliveryViewModel> _workOrderDeliveryCollection;
        #endregion Fields

        /// <summary>
        /// Tab positions used as values of TabSelectedIndex. SelectVisibleTab, the callback's tab
        /// selection and the history loading in the TabSelectedIndex setter all compare against
        /// these constants.
        /// </summary>
        public const int OrderTabIndex = 0;

        public const int PatientCommunicationTabIndex = 1;

        public const int NoteTabIndex = 2;

        public const int InvoiceTabIndex = 3;

        public const int OriginalOrderTabIndex = 4;

        public const int DeliveryTabIndex = 5;

        public const int HistoryTabIndex = 6;

        #region Parent

        /// <summary>
        /// Gets or sets the parent ViewModel.
        /// </summary>
        public PatientWorkOrderCompositeViewModel ParentCompositeViewModel { get; set; }
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Resolved lazily on first access. It is protected, so derived classes use the same single
        /// instance.
        /// </summary>
        protected IPatientWorkOrderController PatientWorkOrderController
        {
            get => _patientWorkOrderControllerFactory.Value;
        }

        /// <summary>
        /// Used to start the patient-file consultation and to supply the master workflow identifier
        /// for printing.
        /// </summary>
        private IWorkflowClientController WorkflowClientController
        {
            get => _workflowClientControllerFactory.Value;
        }

        /// <summary>
        /// Used only by the delivery-form print command.
        /// </summary>
        private IPrintingWorkflowProxy PrintingWorkflowProxy
        {
            get => _printingWorkflowProxyFactory.Value;
        }

        public IOriginalWorkOrderViewModel OriginalWorkOrderViewModel
        {
            get => _originalWorkOrderViewModel.Value;
        }

        public IEventsHistoryViewModel PatientWorkOrderEventsHistory
        {
            get => _patientWorkOrderEventsHistory.Value;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Only the factories are stored here, so no controller or proxy is created until a command
        /// or a refresh needs it. Every command is created once and never replaced, which lets
        /// bindings hold on to them.
        /// </summary>
        public PatientWorkOrderDetailViewModel(
            Func<IPatientWorkOrderController> patientWorkOrderControllerFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory)
            : base(typeof(PatientWorkOrderDetailViewModel).Name)
        {
            _patientWorkOrderControllerFactory = new Lazy<IPatientWorkOrderController>(patientWorkOrderControllerFactory);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            // Both child view models come back as lazy holders. The properties above read their
            // Value.
            _originalWorkOrderViewModel = this.GetViewModelFactory<IOriginalWorkOrderViewModel>();
            _patientWorkOrderEventsHistory = this.GetViewModelFactory<IEventsHistoryViewModel>(false);

            // Going through the property raises PropertyChanged. Because OrderTabIndex is not
            // HistoryTabIndex, no history load happens here.
            TabSelectedIndex = OrderTabIndex;

            RefundWorkOrderCommand = new DelegateCommand(RefundWorkOrderCommandExecute, RefundWorkOrderCommandCanExecute);
            PrintWorkOrderDeliveryFormCommand = new DelegateCommand(PrintWorkOrderDeliveryFormCommandExecute, PrintWorkOrderDeliveryFormCommandCanExecute);
            CopyWorkOrderCommand = new DelegateCommand(CopyWorkOrderCommandExecute, CopyWorkOrderCommandCanExecute);
            RxNumberLinkedCommand = new DelegateCommand<PatientWorkOrderDetailItemViewModel>(RxNumberLinkedCommandExecute);
            TaskRxNumberLinkedCommand = new DelegateCommand<PatientWorkOrderDetailRxDataEntryTaskViewModel>(TaskRxNumberLinkedCommandExecute);
            EditWorkOrderCommand = new DelegateCommand(EditWorkOrderCommandExecute, EditWorkOrderCanExecute);
            // The three open-popup commands share OpenPopupCommandExecute, which picks the popup
            // from the work order's computed status. Each command has its own can-execute that
            // accepts only one status. Since a work order has one computed status, at most one of
            // the three is enabled at a time.
            OpenWorkOrderValidationCommand = new DelegateCommand(OpenPopupCommandExecute, OpenWorkOrderValidationCommandCanExecute);
            OpenWorkOrderPaymentCommand = new DelegateCommand(OpenPopupCommandExecute, OpenWorkOrderPaymentCommandCanExecute);
            OpenWorkOrderPackagingDeliveryCommand = new DelegateCommand(OpenPopupCommandExecute, OpenWorkOrderPackagingDeliveryCommandVisibleCommandCanExecute);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Provides logic when containing composite ViewModel change loading state.
        /// </summary>
        public override bool Loading
        {
            get => base.Loading;
            set
            {
                // Every command's visibility getter reads Loading. Each change therefore re-raises
                // the six visibility properties and their can-execute states, then asks the parent
                // to rebind its related commands.
                base.Loading = value;

                RaisePropertyChanged(() => IsRefundWorkOrderCommandVisible);
                RaisePropertyChanged(() => IsPrintWorkOrderDeliveryFormCommandVisible);
                RaisePropertyChanged(() => IsCopyWorkOrderCommandVisible);
                RaisePropertyChanged(() => IsOpenWorkOrderValidationCommandVisible);
                RaisePropertyChanged(() => IsOpenWorkOrderPaymentCommandVisible);
                RaisePropertyChanged(() => IsOpenWorkOrderPackagingDeliveryCommandVisible);

                RefundWorkOrderCommand.RaiseCanExecuteChanged();
                PrintWorkOrderDeliveryFormCommand.RaiseCanExecuteChanged();
                CopyWorkOrderCommand.RaiseCanExecuteChanged();
                OpenWorkOrderValidationCommand.RaiseCanExecuteChanged();
                OpenWorkOrderPaymentCommand.RaiseCanExecuteChanged();
                OpenWorkOrderPackagingDeliveryCommand.RaiseCanExecuteChanged();

                // ParentCompositeViewModel is used without a null check. It must therefore be
                // assigned before Loading first changes, and RefreshView changes Loading on its
                // first line.
                ParentCompositeViewModel.RefreshCommandBinding();
            }
        }

        public int TabSelectedIndex
        {
            get => _tabSelectedIndex;
            set
            {
                // The value is stored and announced before the history check, so the view reflects
                // the tab switch even when no history is loaded.
                _tabSelectedIndex = value;
                RaisePropertyChanged(() => TabSelectedIndex);

                // History data is pushed to the child only when the History tab becomes selected
                // while a work order is present. RefreshView does not reload history itself. After
                // a successful read it moves off the History tab, so the new order's history loads
                // when the user selects that tab again.
                if (_tabSelectedIndex == HistoryTabIndex && _selectedWorkOrder != null)
                {
                    PatientWorkOrderEventsHistory.SetEventsHistoryData(ReferenceType.WorkOrder,
                        _selectedWorkOrder.WorkOrderUniqueId);
                }
            }
        }

        public string RefundWorkOrderCommandToolTip
        {
            get
            {
                // This uses the same role check as RefundWorkOrderCommandCanExecute. When the role
                // is missing, the button can still be visible but disabled, and the tooltip gives
                // the no-permission text instead of the normal one.
                if (!ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.RefundCreditCardPayment))
                    return PatientWorkOrderDetailViewModelResources.RefundButtonNoPermissionToolTip;

                return PatientWorkOrderDetailViewModelResources.RefundButtonToolTip;
            }
        }

        /// <summary>
        /// Read-only pass-throughs to the selected item, null when nothing is selected. They have
        /// no setters, so RefreshView raises change notifications for the display values itself
        /// whenever the selection changes.
        /// </summary>
        public WorkOrderDataContract SelectedWorkOrder => _selectedWorkOrder?.WorkOrderDataContract;

        public string WorkOrderNumber => _selectedWorkOrder?.WorkOrderNumber;

        public string WorkOrderNumberAndMainAccountFullName => _selectedWorkOrder?.WorkOrderNumberAndMainAccountFullName;

        public string WorkOrderDeliveryShippedDateString => _selectedWorkOrder?.WorkOrderDeliveryShippedDateString;

        public string WorkOrderDeliveryReceivedDateString => _selectedWorkOrder?.WorkOrderDeliveryReceivedDateString;

        public string WorkOrderDeliveryCarriersString => _selectedWorkOrder?.WorkOrderDeliveryCarriersString;

        public string WorkOrderDeliveryType => _selectedWorkOrder?.WorkOrderDeliveryType;

        public string WorkOrderDeliveryAddress => _selectedWorkOrder?.WorkOrderDeliveryAddress;

        public string WorkOrderDeliveryPhoneNumber => _selectedWorkOrder?.WorkOrderDeliveryPhoneNumber;

        public string WorkOrderDeliveryNote => _selectedWorkOrder?.WorkOrderDeliveryNote;

        public string WorkOrderStatus => _selectedWorkOrder?.WorkOrderStatusString;

        /// <summary>
        /// Comparing the nullable result with == gives false when there is no selection or no
        /// contract, instead of throwing.
        /// </summary>
        public bool IsStoreDelivery => _selectedWorkOrder?.WorkOrderDataContract?.DeliveryRouteType == DeliveryRouteType.StoreDelivery;

        public string PaymentType => _selectedWorkOrder?.PaymentType;

        /// <summary>
        /// A missing selection maps to false, which hides the payment information.
        /// </summary>
        public bool IsPaymentInfoVisible => _selectedWorkOrder?.IsPaymentInfoVisible ?? false;

        public string CreditCard => _selectedWorkOrder?.CreditCard;

        public decimal? MaxPaymentAmount => _selectedWorkOrder?.MaxPaymentAmount;

        public string WorkOrderSource => _selectedWorkOrder?.WorkOrderSourceString;

        public string WorkOrderDueDate => _selectedWorkOrder?.DueDateString;

        public string WorkOrderComment => _selectedWorkOrder?.WorkOrderComment;

        /// <summary>
        /// Gets or sets work order details collection for order tab.
        /// </summary>
        public ObservableCollection<PatientWorkOrderDetailItemViewModel> WorkOrderCurrentDetailCollection
        {
            get => _workOrderCurrentDetailCollection;
            set
            {
                // The tab updates by replacing the collection, not by mutating it. The setter
                // raises the collection together with HasCurrentDetails and DetailsTabHeader,
                // which are computed from it. Adding items to the existing instance would refresh
                // neither of those derived values.
                _workOrderCurrentDetailCollection = value;

                RaisePropertyChanged(() => WorkOrderCurrentDetailCollection);
                RaisePropertyChanged(() => HasCurrentDetails);
                RaisePropertyChanged(() => DetailsTabHeader);
            }
        }

        /// <summary>
        /// Gets or sets patients collection.
        /// </summary>
        public ObservableCollection<WorkOrderPatientViewModel> WorkOrderPatientCollection
        {
            get => _workOrderPatientCollection;
            set
            {
                // Patients and notification recipients both feed IsPatientCommunicationTabVisible,
                // so both setters raise it.
                _workOrderPatientCollection = value;

                RaisePropertyChanged(() => WorkOrderPatientCollection);
                RaisePropertyChanged(() => HasWorkOrderPatients);
                RaisePropertyChanged(() => IsPatientCommunicationTabVisible);
            }
        }

        /// <summary>
        /// Gets or sets notification recipients collection.
        /// </summary>
        public ObservableCollection<PatientWorkOrderNotificationRecipientViewModel> WorkOrderNotificationRecipientCollection
        {
            get => _workOrderNotificationRecipientCollection;
            set
            {
                _workOrderNotificationRecipientCollection = value;

                RaisePropertyChanged(() => WorkOrderNotificationRecipientCollection);
                RaisePropertyChanged(() => HasWorkOrderNotificationRecipients);
                RaisePropertyChanged(() => IsPatientCommunicationTabVisible);
            }
        }

        /// <summary>
        /// Gets or sets work order notes collection.
        /// </summary>
        public ObservableCollection<WorkOrderNoteViewModel> WorkOrderNoteCollection
        {
            get => _workOrderNoteCollection;
            set
            {
                // Replacing the notes also re-raises HasNotes, which SelectVisibleTab reads to
                // decide whether the Notes tab can stay selected.
                _workOrderNoteCollection = value;

                RaisePropertyChanged(() => WorkOrderNoteCollection);
                RaisePropertyChanged(() => HasNotes);
            }
        }

        /// <summary>
        /// Gets or sets active rx data entry task collection.
        /// </summary>
        public ObservableCollection<PatientWorkOrderDetailRxDataEntryTaskViewModel> ActiveRxDataEntryTaskCollection
        {
            get => _activeRxDataEntryTaskCollection;
            set
            {
                // Active tasks are counted in DetailsTabHeader alongside the current details, so
                // this setter raises the header too.
                _activeRxDataEntryTaskCollection = value;

                RaisePropertyChanged(() => ActiveRxDataEntryTaskCollection);
                RaisePropertyChanged(() => HasActiveRxDataEntryTasks);
                RaisePropertyChanged(() => DetailsTabHeader);
            }
        }

        /// <summary>
        /// Gets or sets work order invoices collection.
        /// </summary>
        public ObservableCollection<PatientWorkOrderInvoiceItemViewModel> WorkOrderInvoiceCollection
        {
            get => _workOrderInvoiceCollection;
            set
            {
                // HasInvoices is raised here and decides in SelectVisibleTab whether the Invoice
                // tab can stay selected.
                _workOrderInvoiceCollection = value;

                RaisePropertyChanged(() => WorkOrderInvoiceCollection);
                RaisePropertyChanged(() => HasInvoices);
            }
        }

        /// <summary>
        /// Gets or sets current invoice on the invoices tab.
        /// </summary>
        public PatientWorkOrderInvoiceItemViewModel CurrentInvoice
        {
            get => _currentInvoice;
            set
            {
                // The setter raises no change for CurrentInvoice itself, so callers that need the
                // view updated raise it separately. It reads the cached _arDetails and _payments,
                // which must be loaded before a non-null invoice is assigned. Assigning null keeps
                // the previous detail and payment lists.
                _currentInvoice = value;

                if (value != null)
                {
                    // A detail or payment belongs to the invoice when its Invoice.UniqueId equals
                    // this invoice's id. Entries with no Invoice produce null through ?. and never
                    // match. Details are listed oldest first and payments newest first.
                    WorkOrderDetailCollection = new ObservableCollection<PatientWorkOrderDetailItemViewModel>(_arDetails
                        .Where(detail => detail.Invoice?.UniqueId == value.ARInvoiceDataContract.UniqueId)
                        .OrderBy(detail => detail.CreationDate)
                        .Select(detail => new PatientWorkOrderDetailItemViewModel(detail)));

                    WorkOrderPaymentCollection = new ObservableCollection<PatientWorkOrderPaymentItemViewModel>(_payments
                        .Where(payment => payment.Invoice?.UniqueId == value.ARInvoiceDataContract.UniqueId)
                        .OrderByDescending(payment => payment.CreationDate)
                        .Select(payment => new PatientWorkOrderPaymentItemViewModel(payment)));
                }
            }
        }

        /// <summary>
        /// This formats the same resource as DetailsTabHeader, but counts only the current
        /// invoice's details. For example, four details give 4, and a null collection gives 0.
        /// </summary>
        public string CurrentInvoiceDetailsTabHeader => string.Format(
            PatientWorkOrderDetailViewModelResources.DetailsTabHeader, WorkOrderDetailCollection?.Count() ?? 0);

        /// <summary>
        /// Gets or sets work order details collection for current invoice on the invoices tab.
        /// </summary>
        public ObservableCollection<PatientWorkOrderDetailItemViewModel> WorkOrderDetailCollection
        {
            get => _workOrderDetailCollection;
            set
            {
                // The header is raised with the collection because it is computed from the
                // collection's count.
                _workOrderDetailCollection = value;

                RaisePropertyChanged(() => WorkOrderDetailCollection);
                RaisePropertyChanged(() => CurrentInvoiceDetailsTabHeader);
            }
        }

        /// <summary>
        /// Gets or sets work order payments collection for current invoice on the invoices tab.
        /// </summary>
        public ObservableCollection<PatientWorkOrderPaymentItemViewModel> WorkOrderPaymentCollection
        {
            get => _workOrderPaymentCollection;
            set
            {
                // HasPayments is raised with the collection.
                _workOrderPaymentCollection = value;

                RaisePropertyChanged(() => WorkOrderPaymentCollection);
                RaisePropertyChanged(() => HasPayments);
            }
        }

        /// <summary>
        /// Gets or sets work order deliveries collection.
        /// </summary>
        public ObservableCollection<PatientWorkOrderDeliveryViewModel> WorkOrderDeliveryCollection
        {
            get => _workOrderDeliveryCollection;
            set
            {
                // HasDeliveries is raised here and is read by SelectVisibleTab for the Delivery
                // tab.
                _workOrderDeliveryCollection = value;

                RaisePropertyChanged(() => WorkOrderDeliveryCollection);
                RaisePropertyChanged(() => HasDeliveries);
            }
        }

        /// <summary>
        /// Every Has property is false both when its collection is null (not loaded yet, or cleared
        /// by RefreshView) and when it is empty.
        /// </summary>
        public bool HasCurrentDetails =>
            WorkOrderCurrentDetailCollection != null && WorkOrderCurrentDetailCollection.Any();

        public bool HasWorkOrderPatients =>
            WorkOrderPatientCollection != null && WorkOrderPatientCollection.Any();

        public bool HasWorkOrderNotificationRecipients =>
            WorkOrderNotificationRecipientCollection != null && WorkOrderNotificationRecipientCollection.Any();

        /// <summary>
        /// The communication tab counts as visible if either the patients or the recipients
        /// collection has at least one item.
        /// </summary>
        public bool IsPatientCommunicationTabVisible => HasWorkOrderPatients || HasWorkOrderNotificationRecipients;

        public bool HasNotes =>
            WorkOrderNoteCollection != null && WorkOrderNoteCollection.Any();

        public bool HasActiveRxDataEntryTasks =>
            ActiveRxDataEntryTaskCollection != null && ActiveRxDataEntryTaskCollection.Any();

        public bool HasInvoices =>
            WorkOrderInvoiceCollection != null && WorkOrderInvoiceCollection.Any();

        public bool HasPayments =>
            WorkOrderPaymentCollection != null && WorkOrderPaymentCollection.Any();

        public bool HasDeliveries =>
            WorkOrderDeliveryCollection != null && WorkOrderDeliveryCollection.Any();

        /// <summary>
        /// Example: three current details and two active tasks format the header with 5. Before the
        /// read completes, both collections are null and the header shows 0.
        /// </summary>
        public string DetailsTabHeader => string.Format(
            PatientWorkOrderDetailViewModelResources.DetailsTabHeader,
            (WorkOrderCurrentDetailCollection?.Count() ?? 0) + (ActiveRxDataEntryTaskCollection?.Count() ?? 0));

        /// <summary>
        /// Refund is visible only when not loading, no payment has Pending status, the work order's
        /// current invoice is Closed, and at least one refundable detail exists. Example: a closed
        /// invoice with one detail of 20.00 that has not been reversed, and no pending payment,
        /// makes it visible. Adding one Pending payment hides it.
        /// </summary>
        public bool IsRefundWorkOrderCommandVisible =>
            !Loading
            && !HasPendingPayment()
            && IsCurrentInvoicePaid()
            && HasRefundableDetails();

        public bool IsPrintWorkOrderDeliveryFormCommandVisible
        {
            get
            {
                // The null-conditional comparison is true only when the contract exists, so the
                // contract is non-null when Status is read on the next line. Orders that are not
                // store-delivery never show the print command.
                if (!Loading && _selectedWorkOrder?.WorkOrderDataContract?.DeliveryRouteType == DeliveryRouteType.StoreDelivery)
                    return WorkOrderStatusExtensions.IsDeliveryFormPrintable(_selectedWorkOrder.WorkOrderDataContract.Status);

                return false;
            }
        }

        public bool IsCopyWorkOrderCommandVisible
        {
            get
            {
                // Copying needs a status that IsCopyable accepts and the pharmacist-addition
                // on-demand service to be active. This matches ShowWorkOrderCopy, which marks
                // every copy with the PharmacistAddition source.
                if (!Loading && _selectedWorkOrder?.WorkOrderDataContract != null &&
                    WorkOrderStatusExtensions.IsCopyable(_selectedWorkOrder.WorkOrderDataContract.Status))
                {
                    return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.WorkOrderPharmacistAddition);
                }

                return false;
            }
        }

        /// <summary>
        /// Each of the three visibility properties compares the computed status with one fixed
        /// value through IsOpenPopupCommandVisible.
        /// </summary>
        public bool IsOpenWorkOrderValidationCommandVisible =>
            IsOpenPopupCommandVisible(Pharmacy.DataContract.TaskItem.WorkOrderStatus.Validation);

        public bool IsOpenWorkOrderPaymentCommandVisible =>
            IsOpenPopupCommandVisible(Pharmacy.DataContract.TaskItem.WorkOrderStatus.Payment);

        public bool IsOpenWorkOrderPackagingDeliveryCommandVisible =>
            IsOpenPopupCommandVisible(Pharmacy.DataContract.TaskItem.WorkOrderStatus.PackagingDelivery);

        /// <summary>
        /// The commands are get-only and assigned in the constructor.
        /// </summary>
        public DelegateCommand RefundWorkOrderCommand { get; }

        public DelegateCommand PrintWorkOrderDeliveryFormCommand { get; }

        public DelegateCommand CopyWorkOrderCommand { get; }

        public DelegateCommand EditWorkOrderCommand { get; }

        public DelegateCommand OpenWorkOrderValidationCommand { get; }

        public DelegateCommand OpenWorkOrderPaymentCommand { get; }

        public DelegateCommand OpenWorkOrderPackagingDeliveryCommand { get; }

        public DelegateCommand<PatientWorkOrderDetailItemViewModel> RxNumberLinkedCommand { get; }

        public DelegateCommand<PatientWorkOrderDetailRxDataEntryTaskViewModel> TaskRxNumberLinkedCommand { get; }

        public DelegateCommand ViewDeliveryTrackingDetailCommand { get; }

        #endregion Properties

        #region Methods

        private void RefundWorkOrderCommandExecute()
        {
            // When the pharmacy link is offline, the helper's check stops the refund before any
            // popup is shown.
            if (PatientPharmacyLinkHelper.CheckIfPharmacyLinkIsOffline(EventManager, ViewModelFactory.ApplicationContext)) return;

            if (this._selectedWorkOrder == null)
                return;

            // The work order contract travels as AdditionalData. The generic argument to Publish
            // sends the event as the base ShowShellRibbonMenuSmartPopupEvent type.
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<WorkOrderDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RefundWorkOrder,
                AdditionalData = this._selectedWorkOrder.WorkOrderDataContract
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEvent);
        }

        private bool RefundWorkOrderCommandCanExecute()
        {
            // Visibility is combined with the same role check that drives
            // RefundWorkOrderCommandToolTip, so a visible refund button can still be disabled.
            return IsRefundWorkOrderCommandVisible
                && ViewModelFactory.UserContextManager
                    .HasCurrentUserRoleAccess(RoleAccessCyvivex.RefundCreditCardPayment);
        }

        private void PrintWorkOrderDeliveryFormCommandExecute()
        {
            if (_selectedWorkOrder == null)
            {
                return;
            }

            // The receipt is the default. Only the explicit Label configuration switches the
            // template.
            var printTemplateType = PrintingTemplateType.WorkOrderDeliveryReceiptAlt;
            // The configuration is read on every print. Only the Label value switches the
            // template; any other value keeps the receipt set above.
            var workOrderDeliveryFormPrintingFormat =
                ViewModelFactory.ApplicationContext.GetConfiguration<WorkOrderDeliveryFormPrintingFormat>(
                    ConfigurationProperty.WorkOrderDeliveryFormPrintingFormat);

            if (workOrderDeliveryFormPrintingFormat == WorkOrderDeliveryFormPrintingFormat.Label)
            {
                printTemplateType = PrintingTemplateType.WorkOrderDeliveryLabel;
            }

            // The preview flag is false, so the call receives its opposite (true) first and then
            // false. It prints one copy for the current master workflow. Whether the total amount
            // is left out comes from configuration.
            var showPrintPreview = false;
            PrintingWorkflowProxy.ExecutePrinting(
                WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                new PrintingWorkOrderDeliveryFormParamDataContract(printTemplateType)
                {
                    NumberOfCopies = 1,
                    ExcludeTotalAmount = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.WorkOrderDeliveryFormExcludeTotalAmount),
                    WorkOrderUniqueId = _selectedWorkOrder.WorkOrderUniqueId
                },
                !showPrintPreview,
                showPrintPreview);
        }

        private bool PrintWorkOrderDeliveryFormCommandCanExecute()
        {
            // Enablement mirrors visibility exactly, so it changes whenever Loading or the
            // selection changes.
            return IsPrintWorkOrderDeliveryFormCommandVisible;
        }

        private void CopyWorkOrderCommandExecute()
        {
            // This thin wrapper delegates to the public ShowWorkOrderCopy, which can also be
            // called from outside this class.
            ShowWorkOrderCopy();
        }

        private bool CopyWorkOrderCommandCanExecute()
        {
            return CanShowWorkOrderCopy();
        }

        private void EditWorkOrderCommandExecute()
        {
            // This delegates to the public ShowWorkOrderUpdate. EditWorkOrderCommand is
            // re-evaluated only in the read callback, not on Loading changes.
            ShowWorkOrderUpdate();
        }

        private bool EditWorkOrderCanExecute()
        {
            return CanShowWorkOrderUpdate();
        }

        private void OpenPopupCommandExecute()
        {
            // With no selection or no contract, the command returns silently without publishing
            // anything.
            var workOrder = _selectedWorkOrder?.WorkOrderDataContract;
            if (workOrder == null)
                return;

            ShellRibbonMenuSmartPopupType shellRibbonMenuSmartPopupType;
            // The computed status decides the popup: validation, payment, or packaging and
            // delivery. Any other status throws,
            // so the three open-popup commands must stay enabled only for these statuses, which
            // IsOpenPopupCommandVisible enforces.
            switch (workOrder.ComputedStatus())
            {
                case Pharmacy.DataContract.TaskItem.WorkOrderStatus.Validation:
                    shellRibbonMenuSmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderValidation;
                    break;

                case Pharmacy.DataContract.TaskItem.WorkOrderStatus.Payment:
                    shellRibbonMenuSmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderPayment;
                    break;

                case Pharmacy.DataContract.TaskItem.WorkOrderStatus.PackagingDelivery:
                    shellRibbonMenuSmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderPackagingDelivery;
                    break;

                default:
                    throw new NotSupportedException();
            }

            // The popup gets a tile-style data object wrapping the contract, and its response
            // comes back through ResponseCallback.
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderDashboardTilePopupAdditionalData, WorkOrderDashboardTilePopupResponse>
            {
                Show = true,
                SmartPopupType = shellRibbonMenuSmartPopupType,
                AdditionalData = new WorkOrderDashboardTilePopupAdditionalData(_selectedWorkOrder.WorkOrderDataContract),
                ResponseCallback = response =>
                {
                    // Only a response that is not cancelled and asks for it triggers
                    // RefreshWorkOrderStatusesEvent. This view model does not refresh its own data
                    // here.
                    if (!response.IsCancelled && response.Value.CallRefreshWorkOrderStatusesEvent)
                    {
                        EventManager.Publish(new RefreshWorkOrderStatusesEvent());
                    }
                }
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEvent);
        }

        private bool OpenWorkOrderValidationCommandCanExecute()
        {
            return IsOpenWorkOrderValidationCommandVisible;
        }

        private bool OpenWorkOrderPaymentCommandCanExecute()
        {
            return IsOpenWorkOrderPaymentCommandVisible;
        }

        private bool OpenWorkOrderPackagingDeliveryCommandVisibleCommandCanExecute()
        {
            return IsOpenWorkOrderPackagingDeliveryCommandVisible;
        }

        private void RxNumberLinkedCommandExecute(PatientWorkOrderDetailItemViewModel item)
        {
            // The link works only for AR details that carry a patient. Otherwise nothing happens.
            var patient = item?.ARDetailDataContract?.Patient;
            if (patient == null)
            {
                return;
            }

            // The patient file itself stays hidden; the patient is preselected by its UniqueId.
            var consultationPatientFileParameterEvent =
                new ConsultationPatientFileParameter(
                    item.ARDetailDataContract.Patient.UniqueId)
                {
                    ShowPatientFile = false,
                    SelectedPatient = new PatientSearchResultDataContract
                    {
                        UniqueId = item.ARDetailDataContract.Patient.UniqueId
                    }
                };

            // A prescription needs both the rx id and the prescription service, and it takes
            // priority over a professional service when both are present. When neither applies,
            // only the patient is selected.
            if (item.ARDetailDataContract.PrescriptionRxUniqueId.HasValue &&
                item.ARDetailDataContract.PrescriptionService != null)
            {
                consultationPatientFileParameterEvent.ShowPrescription = true;
                consultationPatientFileParameterEvent.PrescriptionIdentifier =
                    item.ARDetailDataContract.PrescriptionRxUniqueId;
                consultationPatientFileParameterEvent.PrescriptionServiceUniqueId =
                    item.ARDetailDataContract.PrescriptionService.UniqueId;
                consultationPatientFileParameterEvent.ForceSelectionPrescription = true;
            }
            else if (item.ARDetailDataContract.ProfessionalService != null)
            {
                consultationPatientFileParameterEvent.ShowProfessionalService = true;
                consultationPatientFileParameterEvent.ProfessionalServiceUniqueId =
                    item.ARDetailDataContract.ProfessionalService.UniqueId;
            }

            WorkflowClientController.StartConsultationPatientFile(consultationPatientFileParameterEvent);
        }

        private void TaskRxNumberLinkedCommandExecute(PatientWorkOrderDetailRxDataEntryTaskViewModel item)
        {
            // Tasks without a patient id are ignored. The task version shows the prescription by
            // rx id only, without a service id or forced selection.
            if (item == null || item.TaskItemDataContract?.PatientUniqueId == null)
                return;

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(
                item.TaskItemDataContract.PatientUniqueId.Value)
            {
                ShowPatientFile = false,
                SelectedPatient = new PatientSearchResultDataContract { UniqueId = item.TaskItemDataContract.PatientUniqueId.Value }
            };

            if (item.TaskItemDataContract.PrescriptionRxUniqueId != null)
            {
                consultationPatientFileParameter.ShowPrescription = true;
                consultationPatientFileParameter.PrescriptionIdentifier = item.TaskItemDataContract.PrescriptionRxUniqueId;
            }

            WorkflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        public void ShowWorkOrderUpdate()
        {
            if (_selectedWorkOrder?.WorkOrderDataContract == null)
                return;

            // The popup gets the work order id and the application's active patient, not the
            // patient stored on the work order.
            var additionalData = new WorkOrderUpdateAdditionalData
            {
                WorkOrderUniqueId = _selectedWorkOrder.WorkOrderDataContract.UniqueId,
                Patient = ViewModelFactory.ApplicationContext.ActivePatient
            };

            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderUpdateAdditionalData, UpdateWorkOrderDetailsResultDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderUpdate,
                AdditionalData = additionalData,
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled && response.Value != null)
                    {
                        // The callback reads _selectedWorkOrder when it runs, not when the popup
                        // opened. Passing null selecting parameters makes the reload end in
                        // SelectVisibleTab.
                        RefreshView(_selectedWorkOrder, null);
                    }
                }
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEvent);
        }

        public bool CanShowWorkOrderUpdate()
        {
            return _selectedWorkOrder?.WorkOrderDataContract != null;
        }

        public void ShowWorkOrderCopy()
        {
            var workOrder = _selectedWorkOrder.WorkOrderDataContract;

            // This stops the copy until the current refresh has delivered its result, because the
            // copy takes its recipients and preselected services from that result.
            if (workOrder == null || _readAllForWorkOrderResult == null)
                return;

            // The copy takes the account, patient, comment, payment and delivery fields, with
            // status New and source PharmacistAddition. It does not take the id, the deliveries or
            // the details; the details are offered only as preselected prescription services.
            var workOrderCopy = new WorkOrderDataContract
            {
                UserAccountGuid = workOrder.UserAccountGuid,
                Patient = workOrder.Patient,
                Source = Pharmacy.DataContract.TaskItem.WorkOrderSource.PharmacistAddition,
                Comment = workOrder.Comment,
                AccountType = workOrder.AccountType,
                PrePayMode = workOrder.PrePayMode,
                MaxPaymentAmount = workOrder.MaxPaymentAmount,
                DeliveryRouteType = workOrder.DeliveryRouteType,
                DeliveryAddress = workOrder.DeliveryAddress,
                DeliveryPhoneNumber = workOrder.DeliveryPhoneNumber,
                DeliveryPhoneExtension = workOrder.DeliveryPhoneExtension,
                DeliveryComment = workOrder.DeliveryComment,
                Status = Pharmacy.DataContract.TaskItem.WorkOrderStatus.New,
                NotificationRecipients = _readAllForWorkOrderResult.NotificationRecipients
            };

            // Example: three current details where two have a prescription service give a list of
            // two service ids. When there are no current details, the list is empty.
            var preselectedPrescriptionServiceUniqueIds = new List<Guid>();
            if (_readAllForWorkOrderResult.CurrentDetails != null)
            {
                preselectedPrescriptionServiceUniqueIds.AddRange(_readAllForWorkOrderResult.CurrentDetails
                    .Where(d => d.PrescriptionService != null)
                    .Select(d => d.PrescriptionService.UniqueId));
            }

            var additionalData = new WorkOrderCreateAdditionalData
            {
                Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                IsRxDataEntrySectionVisible = true,
                WorkOrderWithDefaultValues = workOrderCopy,
                PreselectedPrescriptionServiceUniqueIds = preselectedPrescriptionServiceUniqueIds
            };

            WorkOrderHelper.ShowCreateWorkOrder(ViewModelFactory, EventManager, additionalData, false, response =>
            {
                if (!response.IsCancelled)
                {
                    // After a successful creation, the parent's list refreshes using the new work
                    // order's UniqueId.
                    if (response.Value != null)
                    {
                        // Refresh work orders list
                        ParentCompositeViewModel?.PatientWorkOrderList?.RefreshView(response.Value.UniqueId);
                    }
                }
            });
        }

        public bool CanShowWorkOrderCopy()
        {
            // Copy availability is exactly the copy button's visibility.
            return IsCopyWorkOrderCommandVisible;
        }

        public void RefreshView(PatientWorkOrderItemViewModel selectedWorkOrder,
            WorkOrderSelectingParameters selectingParameters)
        {
            // Loading is set first, so every visibility getter reports hidden while the display
            // still holds stale data. It stays true until the callback or the empty-selection
            // branch clears it.
            Loading = true;

            _selectedWorkOrder = selectedWorkOrder;
            // The previous result is dropped, so a copy cannot use the last order's data while the
            // new read is in flight.
            _readAllForWorkOrderResult = null;

            // Work order detail ViewModel updates
            RaisePropertyChanged(() => WorkOrderNumber);
            // These values have no setters, so the change in _selectedWorkOrder is announced here
            // one by one.
            RaisePropertyChanged(() => WorkOrderNumberAndMainAccountFullName);
            RaisePropertyChanged(() => WorkOrderDeliveryShippedDateString);
            RaisePropertyChanged(() => WorkOrderDeliveryReceivedDateString);
            RaisePropertyChanged(() => WorkOrderDeliveryCarriersString);
            RaisePropertyChanged(() => WorkOrderDeliveryType);
            RaisePropertyChanged(() => WorkOrderDeliveryAddress);
            RaisePropertyChanged(() => WorkOrderDeliveryPhoneNumber);
            RaisePropertyChanged(() => WorkOrderDeliveryNote);
            RaisePropertyChanged(() => WorkOrderStatus);
            RaisePropertyChanged(() => IsStoreDelivery);
            RaisePropertyChanged(() => PaymentType);
            RaisePropertyChanged(() => IsPaymentInfoVisible);
            RaisePropertyChanged(() => CreditCard);
            RaisePropertyChanged(() => MaxPaymentAmount);
            RaisePropertyChanged(() => WorkOrderSource);
            RaisePropertyChanged(() => WorkOrderDueDate);
            RaisePropertyChanged(() => WorkOrderComment);

            // Direct commands refresh
            RaisePropertyChanged(() => IsRefundWorkOrderCommandVisible);
            // This is repeated explicitly even though the Loading setter just did the same,
            // because the selection changed after Loading was set.
            RaisePropertyChanged(() => IsPrintWorkOrderDeliveryFormCommandVisible);
            RaisePropertyChanged(() => IsCopyWorkOrderCommandVisible);
            RaisePropertyChanged(() => IsOpenWorkOrderValidationCommandVisible);
            RaisePropertyChanged(() => IsOpenWorkOrderPaymentCommandVisible);
            RaisePropertyChanged(() => IsOpenWorkOrderPackagingDeliveryCommandVisible);
            RefundWorkOrderCommand.RaiseCanExecuteChanged();
            PrintWorkOrderDeliveryFormCommand.RaiseCanExecuteChanged();
            CopyWorkOrderCommand.RaiseCanExecuteChanged();
            OpenWorkOrderValidationCommand.RaiseCanExecuteChanged();
            OpenWorkOrderPaymentCommand.RaiseCanExecuteChanged();
            OpenWorkOrderPackagingDeliveryCommand.RaiseCanExecuteChanged();

            // Related commands refresh
            ParentCompositeViewModel.RefreshCommandBinding();

            // Each collection is cleared through its setter, which raises the matching Has and
            // header notifications so the tabs show empty until the callback fills them.
            // WorkOrderDetailCollection and WorkOrderPaymentCollection are cleared directly
            // because the CurrentInvoice setter ignores null.
            WorkOrderCurrentDetailCollection = null;
            WorkOrderPatientCollection = null;
            WorkOrderNotificationRecipientCollection = null;
            WorkOrderNoteCollection = null;
            ActiveRxDataEntryTaskCollection = null;
            WorkOrderInvoiceCollection = null;
            WorkOrderDetailCollection = null;
            WorkOrderPaymentCollection = null;
            WorkOrderDeliveryCollection = null;

            // The original-order child is cleared now and reloaded later in the callback with
            // tasks from the patient portal.
            OriginalWorkOrderViewModel.LoadData(null);

            // With no selection there is no server call. Since every collection is now null,
            // SelectVisibleTab moves most tabs back to Order before Loading ends.
            if (selectedWorkOrder == null)
            {
                SelectVisibleTab();
                Loading = false;
                return;
            }

            // The request asks for current details with creator names, data-entry tasks, notes,
            // patients and notification recipients for this work order id.
            PatientWorkOrderController.ReadAllForWorkOrder(
                new ReadAllForWorkOrderRequestDataContract(selectedWorkOrder.WorkOrderUniqueId)
                {
                    LoadCurrentDetails = true,
                    LoadCurrentDetailCreationUserFullNames = true,
                    LoadRxDataEntryTasks = true,
                    LoadWorkOrderNotes = true,
                    LoadWorkOrderPatients = true,
                    LoadNotificationRecipients = true
                }, result =>
                {
                    // If another RefreshView ran after this one, _selectedWorkOrder points to a
                    // different item and this result is dropped; the later call's own callback
                    // clears Loading. Example: the user selects A and then B quickly, and A's
                    // result arrives after B's refresh started, so it is ignored. Two refreshes of
                    // the same item both pass the check.
                    if (!ReferenceEquals(_selectedWorkOrder, selectedWorkOrder))
                        return;

                    ReadAllForWorkOrderCallback(result, selectingParameters);
                });
        }

        private void ReadAllForWorkOrderCallback(ReadAllForWorkOrderResultDataContract result,
            WorkOrderSelectingParameters selectingParameters)
        {
            // The result is stored even when null. In that case the collections stay null, the tab
            // is left unchanged, and Loading is still cleared at the end.
            _readAllForWorkOrderResult = result;

            if (result != null)
            {
                // These caches are set before any collection is built, because assigning
                // CurrentInvoice below filters them.
                _arDetails = result.ARDetails;
                _payments = result.Payments;

                if (result.CurrentDetails != null)
                {
                    // Each list is replaced only when the result contains it. Otherwise it keeps
                    // the null assigned by RefreshView.
                    WorkOrderCurrentDetailCollection = new ObservableCollection<PatientWorkOrderDetailItemViewModel>(
                        result.CurrentDetails.OrderBy(detail => detail.CreationDate)
                            .Select(detail => new PatientWorkOrderDetailItemViewModel(detail)));
                }

                if (result.WorkOrderPatients != null)
                {
                    WorkOrderPatientCollection = new ObservableCollection<WorkOrderPatientViewModel>(
                        result.WorkOrderPatients.Select(patient => new WorkOrderPatientViewModel(patient)));
                }

                if (result.NotificationRecipients != null)
                {
                    WorkOrderNotificationRecipientCollection =
                        new ObservableCollection<PatientWorkOrderNotificationRecipientViewModel>(
                            result.NotificationRecipients.Select(notificationRecipient =>
                                new PatientWorkOrderNotificationRecipientViewModel(notificationRecipient)));
                }

                if (result.Notes != null)
                {
                    WorkOrderNoteCollection = new ObservableCollection<WorkOrderNoteViewModel>(result.Notes
                        .OrderBy(note => note.CreationDate)
                        .Select(note => new WorkOrderNoteViewModel(note)));
                }

                if (result.RxDataEntryTasks != null)
                {
                    // Only tasks that IsActiveDashboardItem accepts appear on the order tab. The
                    // original-order child separately receives every task from the patient portal,
                    // whether active or not.
                    ActiveRxDataEntryTaskCollection = new ObservableCollection<PatientWorkOrderDetailRxDataEntryTaskViewModel>(result.RxDataEntryTasks
                        .Where(ti => ti.IsActiveDashboardItem())
                        .OrderBy(task => task.CreationDate)
                        .Select(task => new PatientWorkOrderDetailRxDataEntryTaskViewModel(task)));
                }

                if (result.Invoices != null)
                {
                    // Invoices are sorted newest first, so First makes the newest invoice current,
                    // and that fills the per-invoice detail and payment lists.
                    WorkOrderInvoiceCollection = new ObservableCollection<PatientWorkOrderInvoiceItemViewModel>(result.Invoices
                        .OrderByDescending(invoice => invoice.CreationDate)
                        .Select(invoice => new PatientWorkOrderInvoiceItemViewModel(invoice)));

                    if (WorkOrderInvoiceCollection.Any())
                        CurrentInvoice = WorkOrderInvoiceCollection.First();
                }

                // Deliveries come from the selected item's contract, not from the read result.
                if (_selectedWorkOrder?.WorkOrderDataContract?.Deliveries != null)
                {
                    WorkOrderDeliveryCollection = new ObservableCollection<PatientWorkOrderDeliveryViewModel>(
                        _selectedWorkOrder.WorkOrderDataContract.Deliveries
                            .Select(delivery => new PatientWorkOrderDeliveryViewModel(delivery))
                    );
                }

                // When the result has no tasks, ?. passes null, which is the same value
                // RefreshView used to clear the child.
                OriginalWorkOrderViewModel.LoadData(result.RxDataEntryTasks?
                    .Where(ti => ti.IsFromPatientPortal()).ToList());

                // Can-execute is re-evaluated now that the caches and collections are set. The
                // edit command is included here as well.
                RefundWorkOrderCommand.RaiseCanExecuteChanged();
                PrintWorkOrderDeliveryFormCommand.RaiseCanExecuteChanged();
                CopyWorkOrderCommand.RaiseCanExecuteChanged();
                EditWorkOrderCommand.RaiseCanExecuteChanged();
                OpenWorkOrderValidationCommand.RaiseCanExecuteChanged();
                OpenWorkOrderPaymentCommand.RaiseCanExecuteChanged();
                OpenWorkOrderPackagingDeliveryCommand.RaiseCanExecuteChanged();

                ParentCompositeViewModel.RefreshCommandBinding();

                // The tooltip is refreshed after loading.
                RaisePropertyChanged(() => RefundWorkOrderCommandToolTip);

                // With SelectInvoiceTab set, the Invoice tab opens and an invoice can be
                // preselected. Any other selecting parameters open the Order tab. Without
                // parameters, SelectVisibleTab keeps the current tab when it still has content.
                if (selectingParameters != null)
                {
                    if (selectingParameters.SelectInvoiceTab)
                    {
                        TabSelectedIndex = InvoiceTabIndex;

                        if (selectingParameters.InvoiceUniqueId != null)
                        {
                            // If the requested invoice id is not in the list, the newest invoice
                            // chosen earlier stays current.
                            var arInvoice = WorkOrderInvoiceCollection?.FirstOrDefault(
                                i => i.InvoiceUniqueId == selectingParameters.InvoiceUniqueId.Value);

                            if (arInvoice != null)
                            {
                                CurrentInvoice = arInvoice;
                                // This is raised explicitly because the CurrentInvoice setter
                                // never announces its own change.
                                RaisePropertyChanged(() => CurrentInvoice);
                            }
                        }
                    }
                    else
                    {
                        TabSelectedIndex = OrderTabIndex;
                    }
                }
                else
                {
                    SelectVisibleTab();
                }
            }

            // Clearing Loading last makes the visibility getters run again against the fully
            // loaded data.
            Loading = false;
        }

        private void SelectVisibleTab()
        {
            // The Order tab is never changed here, even when empty. Example: the user is on Notes
            // and the new order has no notes, so the view moves to Order. History always falls
            // back to Order so that its data reloads for the new order when the tab is chosen
            // again.
            if (TabSelectedIndex == PatientCommunicationTabIndex && !IsPatientCommunicationTabVisible
                || TabSelectedIndex == NoteTabIndex && !HasNotes
                || TabSelectedIndex == InvoiceTabIndex && !HasInvoices
                || TabSelectedIndex == OriginalOrderTabIndex && OriginalWorkOrderViewModel.IsEmpty
                || TabSelectedIndex == DeliveryTabIndex && !HasDeliveries
                || TabSelectedIndex == HistoryTabIndex)
            {
                TabSelectedIndex = OrderTabIndex;
            }
        }

        /// <summary>
        /// Returns true if any of the payments are not approved.
        /// </summary>
        private bool HasPendingPayment()
        {
            if (_payments == null)
                return false;

            // A pending payment is not yet approved. Any one such payment hides the refund
            // command. A null payment list counts as none pending.
            return _payments.Any(p =>
                p.Status == ARPaymentStatus.Pending);
        }

        /// <summary>
        /// Returns true if any of the work order details can be refunded.
        /// </summary>
        private bool HasRefundableDetails()
        {
            // Only AR details on the work order contract's CurrentInvoice count, not on the
            // invoice selected in this view. A detail is refundable when it has not been reversed
            // and its amount is positive. Example: details of 15.00 (reversed), 0.00 and 8.00 on
            // that invoice: the 8.00 makes this true.
            if (_selectedWorkOrder?.WorkOrderDataContract?.CurrentInvoice == null || _arDetails == null)
                return false;

            return _arDetails.Any(d =>
                d.Invoice != null
                && d.Invoice.UniqueId == _selectedWorkOrder.WorkOrderDataContract.CurrentInvoice.UniqueId
                && d.ReversedByARDetailUniqueId == null
                && d.TotalAmount > 0);
        }

        private bool IsCurrentInvoicePaid()
        {
            // The invoice counts as paid only when its status is Closed. Having no invoice counts
            // as unpaid.
            return _selectedWorkOrder?.WorkOrderDataContract?.CurrentInvoice != null
                && _selectedWorkOrder.WorkOrderDataContract.CurrentInvoice.Status == ARInvoiceStatus.Closed;
        }

        private bool IsOpenPopupCommandVisible(WorkOrderStatus workOrderStatus)
        {
            // This is false while loading or without a contract. Otherwise it is true only when
            // the computed status equals the requested one.
            if (!Loading && _selectedWorkOrder?.WorkOrderDataContract != null)
                return _selectedWorkOrder.WorkOrderDataContract.ComputedStatus() == workOrderStatus;

            return false;
        }

        #endregion Methods

        #region Override Methods
        /// <summary>
        /// Updates texts from resources to correctly translate strings when language change.
        /// </summary>
        /// <param name="culture">Current culture.</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // After the base handler runs, the tooltip is re-raised so it rereads the resource in
            // the new culture.
            RaisePropertyChanged(() => RefundWorkOrderCommandToolTip);

            // The culture is forwarded to every item in every tab collection so their own texts
            // retranslate. Null and empty collections are skipped.
            if (WorkOrderCurrentDetailCollection != null && WorkOrderCurrentDetailCollection.Any())
            {
                WorkOrderCurrentDetailCollection.ForEach(detail => detail.OnLanguageChange(culture));
            }

            if (WorkOrderPatientCollection != null && WorkOrderPatientCollection.Any())
            {
                WorkOrderPatientCollection.ForEach(patient => patient.OnLanguageChange(culture));
            }

            if (WorkOrderNotificationRecipientCollection != null && WorkOrderNotificationRecipientCollection.Any())
            {
                WorkOrderNotificationRecipientCollection.ForEach(notificationRecipient => notificationRecipient.OnLanguageChange(culture));
            }

            if (WorkOrderNoteCollection != null && WorkOrderNoteCollection.Any())
            {
                WorkOrderNoteCollection.ForEach(note => note.OnLanguageChange(culture));
            }

            if (ActiveRxDataEntryTaskCollection != null && ActiveRxDataEntryTaskCollection.Any())
            {
                ActiveRxDataEntryTaskCollection.ForEach(task => task.OnLanguageChange(culture));
            }

            if (WorkOrderInvoiceCollection != null && WorkOrderInvoiceCollection.Any())
            {
                WorkOrderInvoiceCollection.ForEach(invoice => invoice.OnLanguageChange(culture));
            }

            if (WorkOrderDetailCollection != null && WorkOrderDetailCollection.Any())
            {
                WorkOrderDetailCollection.ForEach(detail => detail.OnLanguageChange(culture));
            }

            if (WorkOrderPaymentCollection != null && WorkOrderPaymentCollection.Any())
            {
                WorkOrderPaymentCollection.ForEach(payment => payment.OnLanguageChange(culture));
            }

            if (WorkOrderDeliveryCollection != null && WorkOrderDeliveryCollection.Any())
            {
                WorkOrderDeliveryCollection.ForEach(delivery => delivery.OnLanguageChange(culture));
            }
        }
        #endregion Override Methods
    }
}
