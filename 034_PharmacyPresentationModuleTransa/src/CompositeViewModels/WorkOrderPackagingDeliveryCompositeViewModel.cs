/*
 * Backs the packaging and delivery popup of a work order dashboard tile. The overridden request
 * hooks fetch the packaging tile details by work order id, and the callback loads the work order's
 * deliveries into the delivery sub-view-model. The Ship command reads those deliveries back and
 * sends them in a mark-as-shipped request, then saves the responsible and closes the popup. Ship
 * is enabled only while not loading, and its CanExecute is re-raised together with the base
 * commands.
 */
using Microsoft.Practices.Prism.Commands;
using Unity;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow;
using System;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    public class WorkOrderPackagingDeliveryCompositeViewModel : WorkOrderDashboardTilePopupBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Filled in the constructor from the base GetViewModelFactory; the delivery view model is
        /// created only on the first read of WorkOrderDeliveryViewModel.
        /// </summary>
        private readonly Lazy<IWorkOrderDeliveryViewModel> _workOrderDeliveryViewModel;

        #endregion

        #region Constructors

        public WorkOrderPackagingDeliveryCompositeViewModel(
            Func<ITransactionController> transactionControllerFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory
        )
            : base(
                transactionControllerFactory,
                workflowClientControllerFactory
            )
        {
            _workOrderDeliveryViewModel = GetViewModelFactory<IWorkOrderDeliveryViewModel>();
        }

        #endregion

        #region Properties

        public IWorkOrderDeliveryViewModel WorkOrderDeliveryViewModel => _workOrderDeliveryViewModel.Value;

        #endregion

        #region Methods

        #region ShipCommand

        public DelegateCommand ShipCommand { get; set; }

        /// <summary>
        /// If the tile details or their work order are missing, no ship request is sent, but the
        /// responsible is still saved and the popup still closed.
        /// </summary>
        private void ShipCommandExecute()
        {
            // retrieve workorder
            WorkOrderDataContract workOrder = WorkOrderDashboardTileDetails?.WorkOrder;
            if (workOrder != null)
            {
                // Mark work order deliveries as Shipped
                var markWorkOrderAsShippedRequestData = new MarkWorkOrderAsShippedRequestDataContract
                {
                    WorkOrderUniqueId = workOrder.UniqueId,
                    Deliveries = WorkOrderDeliveryViewModel.GetDataContracts()
                };
                // The deliveries sent are whatever the delivery sub-view-model returns when Ship
                // runs, not the list first passed to LoadData.
                TransactionController.MarkWorkOrderAsShipped(markWorkOrderAsShippedRequestData);
            }

            SaveResponsible();

            // Close popup
            ClosePopup(null);

        }

        private bool ShipCommandCanExecute()
        {
            return !IsLoading;
        }

        #endregion

        #region Overrided Methods

        protected override ShellRibbonMenuSmartPopupType GetSmartPopupType()
        {
            return ShellRibbonMenuSmartPopupType.WorkOrderPackagingDelivery;
        }

        protected override void CallControllerRequest(Action<WorkOrderDashboardTileDetailsDataContract> callback)
        {
            TransactionController.GetWorkOrderPackagingDashboardTileDetails(WorkOrderDashboardTilePopupAdditionalData.WorkOrderUniqueId, callback);
        }

        protected override void CancelControllerRequest()
        {
            TransactionController.CancelGetWorkOrderPackagingDashboardTileDetails();
        }

        /// <summary>
        /// The null-conditional chain passes null to LoadData when the details or their work order
        /// are missing.
        /// </summary>
        protected override void ControllerRequestCallback()
        {
            // Load delivery data
            WorkOrderDeliveryViewModel.LoadData(WorkOrderDashboardTileDetails?.WorkOrder?.Deliveries);
        }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();

            // The command is created here and not in the constructor, and RaiseCanExecuteChanged
            // dereferences ShipCommand, so it must not run before InitializeCommands.
            ShipCommand = new DelegateCommand(ShipCommandExecute, ShipCommandCanExecute);
        }

        protected override void RaiseCanExecuteChanged()
        {
            base.RaiseCanExecuteChanged();

            ShipCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #endregion
    }
}
