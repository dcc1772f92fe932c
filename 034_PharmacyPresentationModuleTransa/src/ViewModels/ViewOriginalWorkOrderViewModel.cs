/*
 * Drives a popup that shows the tasks of an original work order. A shell popup event carrying a
 * work order Guid triggers a request to the transaction controller. The controller's callback
 * hands the task list to a child view model and clears the loading flag. Closing, by command or
 * when the application goes inactive, cancels outstanding requests, publishes a hide event and
 * resets the child to empty.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using System;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class ViewOriginalWorkOrderViewModel : ContainerViewModel
    {
        /// <summary>
        /// Created from the injected factory on first access, so the controller is not resolved
        /// until a property or method reads TransactionController.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;
        private readonly Lazy<IOriginalWorkOrderViewModel> _originalWorkOrderViewModel;
        private bool _isLoading;

        protected ITransactionController TransactionController { get { return _transactionController.Value; } }

        public IOriginalWorkOrderViewModel OriginalWorkOrderViewModel { get { return _originalWorkOrderViewModel.Value; } }

        public ViewOriginalWorkOrderViewModel(Func<ITransactionController> transactionControllerFactory) : base(typeof(ViewOriginalWorkOrderViewModel).Name)
        {
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            _originalWorkOrderViewModel = GetViewModelFactory<IOriginalWorkOrderViewModel>(true);

            CloseCommand = new DelegateCommand(CloseCommandExecute);

            // Reading OriginalWorkOrderViewModel here creates the child view model during
            // construction and starts it with no tasks.
            InitializeData();

            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CloseCommandExecute();
            });

            // The hide event that ClosePopup publishes also arrives here, and the Show check stops
            // it from triggering a load.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.ViewOriginalWorkOrder)
                {
                    // An event of this popup type without a Guid payload is ignored, and the popup
                    // stays empty.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithData<Guid> viewOriginalWorkOrderPopupArgs)
                    {
                        Guid workOrderUniqueId = viewOriginalWorkOrderPopupArgs.AdditionalData;
                        LoadData(workOrderUniqueId);
                    }
                }
            });
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; RaisePropertyChanged(() => IsLoading); }
        }

        public DelegateCommand CloseCommand { get; private set; }

        private void CloseCommandExecute()
        {
            ClosePopup();
        }

        private void ClosePopup()
        {
            // Asks the controller to cancel outstanding original-order requests before the popup
            // is hidden and reset.
            TransactionController.CancelGetOriginalOrderTasks();

            ShowShellRibbonMenuSmartPopupEvent popupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.ViewOriginalWorkOrder
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(popupEvent);

            InitializeData();
        }

        private void InitializeData()
        {
            OriginalWorkOrderViewModel.LoadData(null);

            IsLoading = false;
        }

        private void LoadData(Guid workOrderUniqueId)
        {
            // An empty Guid means there is no work order, so no request is sent and IsLoading
            // stays false.
            if (workOrderUniqueId == Guid.Empty) return;

            IsLoading = true;

            TransactionController.GetOriginalOrderTasks(workOrderUniqueId, GetOriginalOrderTasksCallback);
        }

        /// <summary>
        /// Runs when the controller answers, and the finally block clears IsLoading even if the
        /// child throws while loading the tasks.
        /// </summary>
        private void GetOriginalOrderTasksCallback(System.Collections.Generic.List<TaskItemDataContract> originalOrderTasks)
        {
            try
            {
                OriginalWorkOrderViewModel.LoadData(originalOrderTasks);
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
