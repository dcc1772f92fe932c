/*
 * Lists one patient's work orders, newest first, and keeps one selected, reporting each selection
 * change to the parent composite view model. RefreshView clears the list and asks a lazily created
 * controller for the work orders. A generation counter lets only the latest request's callback
 * fill the list. Selecting parameters given to a refresh are held until the next selection change,
 * handed to the parent once, then dropped. The dashboard count event and the deleted toggle both
 * refresh while trying to keep the current selection.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelService.Converter.ViewModelConverter<PatientWorkOrderListViewModel, IPatientWorkOrderListViewModel>))]
    public class PatientWorkOrderListViewModel : ContainerViewModel, IPatientWorkOrderListViewModel
    {
        public CompositeViewModels.PatientWorkOrderCompositeViewModel ParentCompositeViewModel { get; set; }

        protected IPatientWorkOrderController PatientWorkOrderController => _patientWorkOrderControllerFactory.Value;

        /// <summary>
        /// The factory runs on first access only, and the same controller instance is then reused.
        /// </summary>
        private readonly Lazy<IPatientWorkOrderController> _patientWorkOrderControllerFactory;

        public PatientWorkOrderListViewModel(Func<IPatientWorkOrderController> patientWorkOrderControllerFactory)
            : base(typeof(PatientWorkOrderListViewModel).Name)
        {
            _patientWorkOrderControllerFactory = new Lazy<IPatientWorkOrderController>(patientWorkOrderControllerFactory);
            EventManager.Subscribe<DashboardTilesTotalCountEvent>(DashboardTilesTotalCountEventRaised);
        }

        private void DashboardTilesTotalCountEventRaised(DashboardTilesTotalCountEvent obj)
        {
            // Refreshes only while the work orders view is active, and runs on the UI thread at
            // normal priority.
            if (ViewModelFactory.ApplicationContext.ActiveViewKey == ViewportViews.WorkOrdersView.ToString())
            {
                Dispatcher.LaunchInUiThread(() =>
                {
                    // Passes the current selection's id so it is reselected if it is still in the
                    // new list.
                    RefreshView(SelectedWorkOrder?.WorkOrderUniqueId);
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Each item is told of the new culture.
            WorkOrderList.ForEach(workOrder => workOrder.OnLanguageChange(culture));
        }
		 
        public void RefreshView(Guid? selectedWorkOrderUniqueId, WorkOrderSelectingParameters selectingParameters = null, Guid? patientUniqueId = null)
        {
            // Each call takes a new number, so earlier callbacks fail the check and are ignored.
            // For example, refresh A gets 1 and refresh B gets 2, so A's later callback sees 1 ≠ 2
            // and is discarded.
            var refreshGeneration = ++_refreshGeneration;
            WorkOrderList.Clear();
            // With no patient the list stays empty and not loading, so IsNoDataVisible becomes
            // true.
            Loading = false;
            _selectingParametersAtNextRefresh = null;
            if (ViewModelFactory.ApplicationContext.ActivePatient != null || patientUniqueId != null)
            {
                Loading = true;
                var request = new GetPatientWorkOrdersRequestDataContract
                {
                    PatientUniqueId = patientUniqueId ?? ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                    LoadPharmacyLinkUserAccounts = true,
                    LoadDeliveries = true,
                    LoadDetailCounts = true
                };

                // Consumed by the SelectedWorkOrder setter when the callback picks a selection.
                _selectingParametersAtNextRefresh = selectingParameters;

                PatientWorkOrderController.GetPatientWorkOrders(request, (workOrders) =>
                {
                    // Only the most recent refresh fills the list.
                    if (refreshGeneration != _refreshGeneration) return;
                    RefreshViewCallback(workOrders, selectedWorkOrderUniqueId);
                });
            }
        }

        private void RefreshViewCallback(List<WorkOrderDataContract> workOrders, Guid? selectedWorkOrderUniqueId)
        {
            using (WorkOrderList.DeferRefresh())
            {
                // Newest first, by creation date; deleted work orders only with IncludeDeleted.
                foreach (var workOrder in workOrders.Where(wo => IncludeDeleted || !wo.Deleted.HasValue).OrderByDescending(ar => ar.CreationDate))
                {
                    WorkOrderList.Add(new PatientWorkOrderItemViewModel(workOrder));
                }
            }
            Loading = false;
            // Clearing the field first means any non-null pick passes the setter's equality check
            // and reaches the parent. For an empty list the setter returns early, so the parent is
            // not notified.
            _selectedWorkOrder = null;
            // Falls back to the first item, which is the newest, when the requested id is not
            // found.
            SelectedWorkOrder = WorkOrderList.FirstOrDefault(wo => wo.WorkOrderUniqueId == selectedWorkOrderUniqueId) ?? WorkOrderList.FirstOrDefault();
        }

        public override bool Loading {
            get { return base.Loading; }
            set
            {
                base.Loading = value;
                // IsNoDataVisible depends on Loading, so it is re-announced with it.
                RaisePropertyChanged(() => IsNoDataVisible);
            }
        }

        public bool IsNoDataVisible
        {
            // True only when nothing is listed and no request is pending.
            get { return (WorkOrderList == null || !WorkOrderList.Any()) && !Loading; }
        }

        private bool _includeDeleted;
        public bool IncludeDeleted
        {
            get { return _includeDeleted; }
            set
            {
                _includeDeleted = value;
                RaisePropertyChanged(() => IncludeDeleted);
                // A toggle re-fetches from the controller rather than filtering locally, keeping
                // the selected id.
                RefreshView(SelectedWorkOrder?.WorkOrderUniqueId);
            }
        }

        private ObservableConcurrentCollection<PatientWorkOrderItemViewModel> _workOrderList;
        public ObservableConcurrentCollection<PatientWorkOrderItemViewModel> WorkOrderList
        {
            // Created on first read and never replaced, so bindings keep the same instance.
            get { return _workOrderList ?? (_workOrderList = new ObservableConcurrentCollection<PatientWorkOrderItemViewModel>()); }
        }

        private WorkOrderSelectingParameters _selectingParametersAtNextRefresh;

        private int _refreshGeneration;

        private PatientWorkOrderItemViewModel _selectedWorkOrder;
        public PatientWorkOrderItemViewModel SelectedWorkOrder
        {
            get { return _selectedWorkOrder; }
            set
            {
                // Setting the same instance again does nothing, and the parent is not called.
                if (_selectedWorkOrder == value) return;
                _selectedWorkOrder = value;
                RaisePropertyChanged(() => SelectedWorkOrder);
                // ParentCompositeViewModel must be assigned before any selection change.
                ParentCompositeViewModel.OnWorkOrderSelected(_selectedWorkOrder, _selectingParametersAtNextRefresh);
                // Parameters apply to one selection only.
                _selectingParametersAtNextRefresh = null;
            }
        }
    }
}
