using System.Windows.Threading;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow.Definition.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Unity;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        #region Balance owing workflow

        /// <summary>The workflow that the Rx ribbon's balance owing starts.</summary>
        private IManageBalanceOwingWorkflowProxy _manageBalanceOwingWorkflowProxy;

        /// <summary>The balance owing workflow that asked for its Rx, and the Rx it was given.</summary>
        private IWorkflowDataContext _balanceOwingContext;
        private PrescriptionServiceDataContract _balanceOwingPrescriptionService;

        /// <summary>Set by the ribbon's start: this screen answers the workflow it started, 034's screen its own.</summary>
        private bool _isBalanceOwingStarted;

        /// <summary>The Rx screen answers the balance owing workflow's request for its Rx.</summary>
        private void SubscribeManageBalanceOwing()
        {
            _manageBalanceOwingWorkflowProxy = ViewModelFactory.ViewModelContainer.Resolve<IManageBalanceOwingWorkflowProxy>();
            _manageBalanceOwingWorkflowProxy.OnInitializeRequestData.Event += OnManageBalanceOwingRequestData;
        }

        /// <summary>The balance owing of the quantities popup; its save and cancel end the workflow.</summary>
        public IPrescriptionBalanceOwingViewModel DetailQuantitiesBalanceOwingViewModel
        {
            get
            {
                if (!_detailQuantitiesBalanceOwingViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionBalanceOwingViewModelEvent.CloseViewEvent>(_detailQuantitiesBalanceOwingViewModelLazy.Value, e => SaveManageBalanceOwing(e.Argument.Status));
                    Subscribe<PrescriptionBalanceOwingViewModelEvent.CancelEvent>(_detailQuantitiesBalanceOwingViewModelLazy.Value, e => CancelManageBalanceOwing());
                }

                return _detailQuantitiesBalanceOwingViewModelLazy.Value;
            }
        }

        /// <summary>
        /// The workflow asks for the Rx whose balance owing is managed: the popup shows its
        /// deliveries.
        /// </summary>
        private void OnManageBalanceOwingRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            var prescriptionService = e.RequestDataContract != null ? e.RequestDataContract.DefaultValue as PrescriptionServiceDataContract : null;
            if (e.RequestName != ManageBalanceOwingWorkflowDefinition.PrescriptionServiceDataContractRequest || prescriptionService == null || !_isBalanceOwingStarted)
            {
                return;
            }

            _isBalanceOwingStarted = false;

            Dispatcher.RunInUiThread(() =>
            {
                _balanceOwingContext = e.WorkflowDataContext;
                _balanceOwingPrescriptionService = prescriptionService;
                DetailQuantitiesBalanceOwingViewModel.CompleteBinding(Converter.ConvertFrom(prescriptionService) as PrescriptionDataContext, null);
                IsDetailQuantitiesBalanceOwingOpen = true;
            }, DispatcherPriority.Normal);
        }

        /// <summary>The Rx with its deliveries answers the workflow's request, which is then saved.</summary>
        private void SaveManageBalanceOwing(Pharmacy.DataContract.Common.BalanceOwingStatus status)
        {
            DetailQuantitiesBalanceOwingViewModel.AssignPrescriptionService(_balanceOwingPrescriptionService, status);
            _balanceOwingContext.TryAddRequestData(ManageBalanceOwingWorkflowDefinition.PrescriptionServiceDataContractRequest, _balanceOwingPrescriptionService);
            _manageBalanceOwingWorkflowProxy.SaveManageBalanceOwing(_balanceOwingContext);
            IsDetailQuantitiesBalanceOwingOpen = false;
        }

        private void CancelManageBalanceOwing()
        {
            _manageBalanceOwingWorkflowProxy.CancelManageBalanceOwing(_balanceOwingContext);
            IsDetailQuantitiesBalanceOwingOpen = false;
        }

        #endregion
    }
}
