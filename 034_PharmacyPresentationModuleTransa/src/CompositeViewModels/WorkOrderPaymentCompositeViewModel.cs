/*
 * Backs the payment popup of a work order dashboard tile. The overridden request hooks fetch the
 * payment tile details by work order id. The callback fills in the tax and total amounts, lists
 * the existing AR payments newest first, and sets the waiting, processing and error flags.
 * InitializeData first resets this state to zero, false and an empty list. The Pay command sends a
 * pending AR payment for TotalAmount against the current invoice and payment card, then saves the
 * responsible and closes the popup.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    public class WorkOrderPaymentCompositeViewModel : WorkOrderDashboardTilePopupBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Set in ControllerRequestCallback; true only in confirm-before-pay mode while the maximum
        /// payment amount is not exceeded, and while true it disables Pay.
        /// </summary>
        private bool _waitingForPayment;

        private bool _isPaymentProcessing;

        private bool _isPaymentInError;

        private decimal _federalTaxAmount;

        private decimal _provincialTaxAmount;

        private decimal _totalAmount;

        private ObservableCollection<ARPaymentViewModel> _arPayments;

        #endregion

        #region Constructors

        public WorkOrderPaymentCompositeViewModel(
            Func<ITransactionController> transactionControllerFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory
        )
            : base(
                transactionControllerFactory,
                workflowClientControllerFactory
            )
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter re-raises PayCommand's CanExecute because Pay depends on this flag, so
        /// PayCommand must exist before any assignment, including the one in InitializeData.
        /// </summary>
        public bool WaitingForPayment
        {
            get { return _waitingForPayment; }
            set
            {
                _waitingForPayment = value;
                RaisePropertyChanged(() => WaitingForPayment);
                PayCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsPaymentProcessing
        {
            get { return _isPaymentProcessing; }
            set
            {
                _isPaymentProcessing = value;
                RaisePropertyChanged(() => IsPaymentProcessing);
                PayCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Not checked by PayCommandCanExecute, so unlike the two flags above it does not refresh
        /// the command.
        /// </summary>
        public bool IsPaymentInError
        {
            get { return _isPaymentInError; }
            set
            {
                _isPaymentInError = value;
                RaisePropertyChanged(() => IsPaymentInError);
            }
        }

        public decimal FederalTaxAmount
        {
            get { return _federalTaxAmount; }
            set
            {
                _federalTaxAmount = value;
                RaisePropertyChanged(() => FederalTaxAmount);
            }
        }

        public decimal ProvincialTaxAmount
        {
            get { return _provincialTaxAmount; }
            set
            {
                _provincialTaxAmount = value;
                RaisePropertyChanged(() => ProvincialTaxAmount);
            }
        }

        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                _totalAmount = value;
                RaisePropertyChanged(() => TotalAmount);
            }
        }

        /// <summary>
        /// InitializeData creates this collection only when it is null and otherwise clears it in
        /// place, so after the first load bindings keep the same instance.
        /// </summary>
        public ObservableCollection<ARPaymentViewModel> ARPayments
        {
            get { return _arPayments; }
            set
            {
                _arPayments = value;
                RaisePropertyChanged(() => ARPayments);
            }
        }

        #endregion

        #region Methods

        #region Commands

        public DelegateCommand PayCommand { get; private set; }

        /// <summary>
        /// If the card or the current invoice is missing, nothing is sent, but the responsible is
        /// still saved and the popup still closed.
        /// </summary>
        private void PayCommandExecute()
        {
            // retrieve payment credit card
            PatientPaymentCardDataContract paymentCard = WorkOrderDashboardTileDetails?.WorkOrder?.PaymentCard;

            // A non-null paymentCard means the details and the work order are both non-null, so
            // the direct dereferences below cannot throw.
            if (paymentCard != null && WorkOrderDashboardTileDetails.WorkOrder.CurrentInvoice != null)
            {
                // Create AR Payment and send
                var arPayment = new ARPaymentDataContract
                                    {
                                        Invoice = WorkOrderDashboardTileDetails.WorkOrder.CurrentInvoice.ToDataContractBase(), 
                                        PaymentCard = paymentCard,
                                        Status = ARPaymentStatus.Pending,
                                        Amount = TotalAmount,
                                        WorkOrderUniqueId = WorkOrderDashboardTileDetails.WorkOrder.UniqueId
                                    };

                // Amount is the displayed TotalAmount as set by ControllerRequestCallback; it is
                // not recomputed from the tax amounts.
                TransactionController.CreateAndSendARPayment(arPayment);
            }

            SaveResponsible();

            // Close popup
            ClosePopup(null);

        }

        /// <summary>
        /// Example: in confirm-before-pay mode under the limit, WaitingForPayment is true and Pay
        /// is off. Over the limit, WaitingForPayment is false, but IsMaxPaymentAmountExceeded still
        /// keeps Pay off.
        /// </summary>
        private bool PayCommandCanExecute()
        {
            return !IsLoading
                   && !WaitingForPayment
                   && !IsPaymentProcessing
                   && !WorkOrderBasicInfoViewModel.IsMaxPaymentAmountExceeded;
        }

        #endregion

        #region Overrided Methods

        protected override ShellRibbonMenuSmartPopupType GetSmartPopupType()
        {
            return ShellRibbonMenuSmartPopupType.WorkOrderPayment;
        }

        protected override void CallControllerRequest(Action<WorkOrderDashboardTileDetailsDataContract> callback)
        {
            TransactionController.GetWorkOrderPaymentDashboardTileDetails(WorkOrderDashboardTilePopupAdditionalData.WorkOrderUniqueId, callback);
        }

        protected override void CancelControllerRequest()
        {
            TransactionController.CancelGetWorkOrderPaymentDashboardTileDetails();
        }

        protected override void ControllerRequestCallback()
        {
            // Requires the tile details and their WorkOrder to be non-null; the invoice itself may
            // be null.
            ARInvoiceDataContract invoice = WorkOrderDashboardTileDetails.WorkOrder.CurrentInvoice;

            // A nonzero basic info tax wins. Zero falls back to the invoice tax, and if that is
            // null too the property keeps its previous value, which is 0 after InitializeData.
            // Example: basic info 0 and invoice FederalTax 5.00 give 5.00.
            if (WorkOrderBasicInfoViewModel.FederalTaxAmount != 0)
            {
                FederalTaxAmount = WorkOrderBasicInfoViewModel.FederalTaxAmount;
            }
            else
            {
                if (invoice?.FederalTax != null)
                {
                    FederalTaxAmount = invoice.FederalTax.Value;
                }
            }

            // Same precedence as federal tax: a nonzero basic info value, then the invoice value,
            // otherwise the value is left unchanged.
            if (WorkOrderBasicInfoViewModel.ProvincialTaxAmount != 0)
            {
                ProvincialTaxAmount = WorkOrderBasicInfoViewModel.ProvincialTaxAmount;
            }
            else
            {
                if (invoice?.ProvincialTax != null)
                {
                    ProvincialTaxAmount = invoice.ProvincialTax.Value;
                }
            }

            // The work order total takes precedence over the invoice total; when both are absent,
            // TotalAmount is left unchanged.
            if (WorkOrderDashboardTileDetails.WorkOrder.TotalAmount != null)
                TotalAmount = WorkOrderDashboardTileDetails.WorkOrder.TotalAmount.Value;
            else if (invoice != null)
                TotalAmount = invoice.TotalAmount;

            // Add AR Payments
            if (WorkOrderDashboardTileDetails.ARPayments != null)
            {
                // Payments are added newest creation date first, after the existing items, so
                // ARPayments must already exist and have been cleared by InitializeData.
                foreach (ARPaymentDataContract payment in WorkOrderDashboardTileDetails.ARPayments.OrderByDescending(p => p.CreationDate))
                {
                    // Each payment gets its own ARPaymentViewModel from the container, with this
                    // data contract injected as a dependency override.
                    ARPayments.Add(ViewModelFactory.ViewModelContainer.Resolve<ARPaymentViewModel>(new DependencyOverride<ARPaymentDataContract>(payment)));
                }
            }

            // Update control statuses
            ARPrePayMode? prePayMode = WorkOrderDashboardTileDetails.WorkOrder.PrePayMode;
            // Waiting only in confirm-before-pay mode and only while the limit is not exceeded.
            WaitingForPayment = prePayMode == ARPrePayMode.ConfirmBeforePay && !WorkOrderBasicInfoViewModel.IsMaxPaymentAmountExceeded;
            IsPaymentProcessing = WorkOrderDashboardTileDetails.WorkOrder.IsPaymentProcessing(WorkOrderDashboardTileDetails.ARPayments);
            IsPaymentInError = WorkOrderDashboardTileDetails.ARPayments.IsAllPaymentInError();
            // Raised explicitly because Add changes the collection in place and never goes through
            // the ARPayments setter.
            RaisePropertyChanged(() => ARPayments);
        }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();

            // RaiseCanExecuteChanged and the flag setters dereference PayCommand, so they must not
            // run before this.
            PayCommand = new DelegateCommand(PayCommandExecute, PayCommandCanExecute);
        }

        protected override void RaiseCanExecuteChanged()
        {
            base.RaiseCanExecuteChanged();

            PayCommand.RaiseCanExecuteChanged();
        }

        #endregion

        /// <summary>
        /// The base runs first, then the payment state is reset. Setting the flags calls
        /// PayCommand.RaiseCanExecuteChanged, so PayCommand must already exist.
        /// </summary>
        protected override void InitializeData(bool refreshCurrentWorkOrder = false)
        {
            base.InitializeData(refreshCurrentWorkOrder);

            WaitingForPayment = false;
            IsPaymentProcessing = false;
            IsPaymentInError = false;
            FederalTaxAmount = 0;
            ProvincialTaxAmount = 0;
            TotalAmount = 0;
            if (ARPayments == null)
                ARPayments = new ObservableCollection<ARPaymentViewModel>();
            else
                ARPayments.Clear();
        }

        #endregion
    }
}
