/*
 * Holds the selectable list of a patient's open work orders, optionally ending with an entry for a
 * new order. Setting SelectedOpenWorkOrder drives everything: an existing entry, or null, is
 * reported to the parent at once. The new-order entry instead opens the create popup and, on
 * success, inserts the created order before itself, selects it and reports it as newly created.
 * LoadData must run first so that the patient and default values reach the popup.
 */
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class OpenWorkOrderSelectViewModel : ContainerViewModel, IOpenWorkOrderSelectViewModel
    {
        #region Fields

        private readonly IOpenWorkOrderSelectViewModelParent _parent;

        /// <summary>
        /// Kept from the last LoadData and passed to the create popup.
        /// </summary>
        private PatientDataContract _patient;
        private WorkOrderDataContract _defaultValuesForNewWorkOrder;

        private ObservableCollection<OpenWorkOrderBaseViewModel> _openWorkOrders;
        private OpenWorkOrderBaseViewModel _selectedOpenWorkOrder;

        #endregion

        #region Ctors

        public OpenWorkOrderSelectViewModel(IOpenWorkOrderSelectViewModelParent parent) : base($"{nameof(OpenWorkOrderSelectViewModel)}")
        {
            _parent = parent;
            OpenWorkOrders = new ObservableCollection<OpenWorkOrderBaseViewModel>();
        }

        #endregion

        #region Properties

        public ObservableCollection<OpenWorkOrderBaseViewModel> OpenWorkOrders
        {
            get => _openWorkOrders;
            set
            {
                _openWorkOrders = value;
                RaisePropertyChanged(() => OpenWorkOrders);
            }
        }

        public OpenWorkOrderBaseViewModel SelectedOpenWorkOrder
        {
            get => _selectedOpenWorkOrder;
            set
            {
                _selectedOpenWorkOrder = value;
                RaisePropertyChanged(() => SelectedOpenWorkOrder);

                // Stays null for a null selection, so clearing the selection also notifies the
                // parent, with null.
                WorkOrderDataContract workOrder = null;
                if (_selectedOpenWorkOrder is OpenWorkOrderEmptyViewModel)
                {
                    // Creating New work order
                    var createAdditionalData = new WorkOrderCreateAdditionalData
                    {
                        Patient = _patient,
                        IsRxDataEntrySectionVisible = false,
                        WorkOrderWithDefaultValues = _defaultValuesForNewWorkOrder
                    };

                    WorkOrderHelper.ShowCreateWorkOrder(ViewModelFactory, EventManager, createAdditionalData, false, response =>
                    {
                        if (!response.IsCancelled && response.Value != null)
                        {
                            // create view model
                            var vm = ViewModelFactory.ViewModelContainer.Resolve<OpenWorkOrderViewModel>(new DependencyOverride<WorkOrderDataContract>(response.Value));
                            // insert to the collection
                            OpenWorkOrders.Insert(OpenWorkOrders.Count - 1, vm);
                            // select added item
                            _selectedOpenWorkOrder = vm;
                            RaisePropertyChanged(() => SelectedOpenWorkOrder);
                            // notify parent
                            _parent.OnSelectedOpenWorkOrderChanged(response.Value, true);
                        }
                        else
                        {
                            // On cancel the selection goes back through the setter, so the
                            // new-order entry does not stay selected and the parent receives null.
                            SelectedOpenWorkOrder = null;
                        }
                    });
                }
                else
                {
                    if (_selectedOpenWorkOrder is OpenWorkOrderViewModel owvm)
                    {
                        workOrder = owvm.WorkOrder;
                    }

                    _parent.OnSelectedOpenWorkOrderChanged(workOrder, false);
                }
            }
        }

        /// <summary>
        /// Null when nothing is selected or when the new-order entry is selected.
        /// </summary>
        public WorkOrderDataContract SelectedOpenWorkOrderDataContract => (SelectedOpenWorkOrder as OpenWorkOrderViewModel)?.WorkOrder;

        #endregion

        #region Methods

        public void LoadData(PatientDataContract patient, IEnumerable<WorkOrderDataContract> workOrders, WorkOrderDataContract defaultValuesForNewWorkOrder, bool addEmptyNewWorkOrder)
        {
            // Clearing first resets the selection, which notifies the parent with null before the
            // list is emptied.
            ClearData();

            _patient = patient;
            _defaultValuesForNewWorkOrder = defaultValuesForNewWorkOrder;

            if (workOrders != null)
            {
                foreach (var workOrder in workOrders)
                {
                    OpenWorkOrders.Add(ViewModelFactory.ViewModelContainer.Resolve<OpenWorkOrderViewModel>(new DependencyOverride<WorkOrderDataContract>(workOrder)));
                }
            }

            if (addEmptyNewWorkOrder)
            {
                // Added last, which the insert at Count - 1 in the selection setter relies on.
                OpenWorkOrders.Add(ViewModelFactory.ViewModelContainer.Resolve<OpenWorkOrderEmptyViewModel>());
            }
        }

        public void ClearData()
        {
            SelectedOpenWorkOrder = null;
            OpenWorkOrders.Clear();
        }

        public void ClearSelection()
        {
            SelectedOpenWorkOrder = null;
        }

        /// <summary>
        /// If the only entry is the new-order entry, selecting it opens the create popup at once.
        /// </summary>
        public void SelectFirstIfOnlyOne()
        {
            if (OpenWorkOrders != null && OpenWorkOrders.Count == 1)
            {
                SelectedOpenWorkOrder = OpenWorkOrders[0];
            }
        }

        #endregion
    }
}
