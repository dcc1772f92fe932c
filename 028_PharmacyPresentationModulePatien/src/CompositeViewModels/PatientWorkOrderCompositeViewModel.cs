using System;
using System.Windows.Input;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Work orders of the active patient: the list on the left, the detail of the selected work
    /// order on the right; the ribbon's update and copy buttons act on the detail.
    /// </summary>
    public class PatientWorkOrderCompositeViewModel : CompositeViewModel
    {
        private readonly Lazy<IPatientWorkOrderListViewModel> _patientWorkOrderList;
        private readonly Lazy<IPatientWorkOrderDetailViewModel> _patientWorkOrderDetail;
        private readonly DelegateCommand _workOrderUpdateCommand;
        private readonly DelegateCommand _workOrderCopyCommand;
        private readonly DelegateCommand _workOrderCreateCommand;

        public PatientWorkOrderCompositeViewModel()
            : base(typeof(PatientWorkOrderCompositeViewModel).Name)
        {
            _patientWorkOrderList = GetViewModelFactory<IPatientWorkOrderListViewModel>();
            _patientWorkOrderDetail = GetViewModelFactory<IPatientWorkOrderDetailViewModel>();

            _workOrderUpdateCommand = new DelegateCommand(() => PatientWorkOrderDetail.ShowWorkOrderUpdate(), () => PatientWorkOrderDetail.CanShowWorkOrderUpdate());
            _workOrderCopyCommand = new DelegateCommand(() => PatientWorkOrderDetail.ShowWorkOrderCopy(), () => PatientWorkOrderDetail.CanShowWorkOrderCopy());
            _workOrderCreateCommand = new DelegateCommand(DoWorkOrderCreate);

            EventManager.Subscribe<ViewActivateEvent>(OnViewActivate);

            RegisterCommands(this, ButtonCommandContext.WorkOrders);
        }

        #region Properties

        /// <summary>
        /// The list, typed as its class so that a refresh may name only the work order to select.
        /// </summary>
        public PatientWorkOrderListViewModel PatientWorkOrderList
        {
            get
            {
                var list = _patientWorkOrderList.Value;
                list.ParentCompositeViewModel = this;
                return list as PatientWorkOrderListViewModel;
            }
        }

        public IPatientWorkOrderDetailViewModel PatientWorkOrderDetail
        {
            get
            {
                var detail = _patientWorkOrderDetail.Value;
                detail.ParentCompositeViewModel = this;
                return detail;
            }
        }

        public ICommand WorkOrderUpdateCommand => _workOrderUpdateCommand;

        public ICommand WorkOrderCopyCommand => _workOrderCopyCommand;

        public ICommand WorkOrderCreateCommand => _workOrderCreateCommand;

        #endregion

        #region Methods

        /// <summary>
        /// Called by the list when its selection changes; the detail shows the selected work order.
        /// </summary>
        public void OnWorkOrderSelected(PatientWorkOrderItemViewModel selectedWorkOrder, WorkOrderSelectingParameters selectingParameters)
        {
            PatientWorkOrderDetail.RefreshView(selectedWorkOrder, selectingParameters);
            RefreshCommandBinding();
        }

        /// <summary>
        /// Re-evaluates the ribbon buttons after the detail changed.
        /// </summary>
        public void RefreshCommandBinding()
        {
            _workOrderUpdateCommand.RaiseCanExecuteChanged();
            _workOrderCopyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Opens the create work order popup for the active patient; the list is reloaded on the
        /// work order created.
        /// </summary>
        private void DoWorkOrderCreate()
        {
            var additionalData = new WorkOrderCreateAdditionalData
            {
                Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                IsRxDataEntrySectionVisible = true
            };

            WorkOrderHelper.ShowCreateWorkOrder(ViewModelFactory, EventManager, additionalData, false, response =>
            {
                if (!response.IsCancelled && response.Value != null)
                {
                    PatientWorkOrderList.RefreshView(response.Value.UniqueId);
                }
            });
        }

        private void OnViewActivate(ViewActivateEvent e)
        {
            // The list is reloaded for the active patient each time the work orders view opens.
            if (e.ViewKey == ViewportViews.WorkOrdersView.ToString())
            {
                PatientWorkOrderList.RefreshView(null);
            }
        }

        #endregion
    }
}
