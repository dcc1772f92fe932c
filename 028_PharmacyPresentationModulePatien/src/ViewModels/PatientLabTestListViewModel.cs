/*
 * Shows the latest lab results of the active patient and keeps one of them selected. RefreshView
 * clears the list and asks the lab test controller for results. The callback fills the list,
 * clears Loading and then reselects the earlier test by unique id, falling back to the first item.
 * Each change of selection is passed to ParentCompositeViewModel, which must be set before any
 * selection or refresh callback happens. Changing IncludeDeleted triggers a reload.
 * IsNoDataVisible is kept current by the Loading override. Both controllers are created lazily
 * from the injected factories.
 */
using Pharmacy.DataContract;


using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;

using System;

using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using System.ComponentModel;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientLabTestListViewModel, IPatientLabTestListViewModel>))]

    public class PatientLabTestListViewModel : ContainerViewModel, IPatientLabTestListViewModel
    {
        /// <summary>
        /// Dereferenced without a null check by the SelectedLabTest setter and by
        /// RefreshViewCallback.
        /// </summary>
        public Pharmacy.Presentation.Module.Patient.CompositeViewModels.PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }

        private readonly System.Lazy<Pharmacy.Presentation.Workflow.IWorkflowClientController> _workflowClientController;
        internal Pharmacy.Presentation.Workflow.IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientController.Value;
            }
        }

        private readonly System.Lazy<IPatientLabTestController> _patientLabTestControllerFactory;
        protected IPatientLabTestController PatientLabTestController
        {
            get
            {
                return _patientLabTestControllerFactory.Value;
            }
        }

        public PatientLabTestListViewModel(
            Func<Pharmacy.Presentation.Workflow.IWorkflowClientController> workflowClientControllerFactory,
            Func<IPatientLabTestController> patientLabTestControllerFactory
            )
            : base(typeof(PatientLabTestListViewModel).Name)
        {
            // The factories run only on first access to the matching property, not during
            // construction.
            _workflowClientController = new Lazy<Pharmacy.Presentation.Workflow.IWorkflowClientController>(workflowClientControllerFactory);
            _patientLabTestControllerFactory = new Lazy<IPatientLabTestController>(patientLabTestControllerFactory);
        }

        private bool _includeDeleted;
        public bool IncludeDeleted
        {
            get
            {
                return _includeDeleted;
            }
            set
            {
                _includeDeleted = value;
                RaisePropertyChanged(() => IncludeDeleted);
                // Reloads and passes the current selection's id so the same test stays selected if
                // it is still returned. For example, if the selected test is missing from the new
                // results, the first item is selected instead.
                RefreshView(SelectedLabTest?.LabTestUniqueId);
            }
        }

        private ObservableConcurrentCollection<PatientLabTestItemViewModel> _labTestList;
        public ObservableConcurrentCollection<PatientLabTestItemViewModel> LabTestList
        {
            get
            {
                // Created on first access, so this property never returns null.
                return _labTestList ?? (_labTestList = new ObservableConcurrentCollection<PatientLabTestItemViewModel>());
            }
        }

        private PatientLabTestItemViewModel _selectedLabTest;
        public PatientLabTestItemViewModel SelectedLabTest
        {
            get
            {
                return _selectedLabTest;
            }
            set
            {
                // Setting the same instance again neither raises a notification nor notifies the
                // parent.
                if (_selectedLabTest == value)
                {
                    return;
                }

                _selectedLabTest = value;
                RaisePropertyChanged(() => SelectedLabTest);
                ParentCompositeViewModel.OnLabTestSelected(_selectedLabTest);
            }
        }

        /// <summary>
        /// The list is cleared even when there is no active patient. In that case Loading is left
        /// unchanged, no callback runs and the parent is not told about the empty selection.
        /// </summary>
        public void RefreshView(Guid? selectedLabTestUniqueId = null)
        {
            LabTestList.Clear();

            if (ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                // Set before the request and reset only in RefreshViewCallback, so IsNoDataVisible
                // stays false while results load.
                Loading = true;
                PatientLabTestController
                    .GetPatientLastestLabResults(
                    new GetPatientLastestLabResultsDataContract
                    {
                        PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                        IncludeDeletedLabTest = IncludeDeleted
                    },
                    (labResults) =>
                    {
                        RefreshViewCallback(labResults, selectedLabTestUniqueId);
                    });
            }
        }

        private void RefreshViewCallback(IEnumerable<LabResultDataContract> labResults, Guid? selectedLabTestUniqueId = null)
        {
            // Adds are batched inside DeferRefresh so bound views refresh once, not once per item.
            using (LabTestList.DeferRefresh())
            {
                foreach (var labResult in labResults)
                {
                    LabTestList.Add(new PatientLabTestItemViewModel(labResult));
                }
            }

            Loading = false;

            // Clearing the backing field first makes the setter below always run and notify the
            // parent, even when the item it picks is the same instance as before; an empty list
            // notifies the parent directly.
            _selectedLabTest = null;
            // A null id matches nothing, because a Guid compared with a null Guid? is false, so it
            // falls through to the first item; an empty list yields null.
            SelectedLabTest = LabTestList.FirstOrDefault(test =>
            {
                return test.LabTestUniqueId == selectedLabTestUniqueId;
            }) ?? LabTestList.FirstOrDefault();

            if (_selectedLabTest == null)
            {
                RaisePropertyChanged(() => SelectedLabTest);
                ParentCompositeViewModel.OnLabTestSelected(_selectedLabTest);
            }
        }

        public override bool Loading 
        {
            get
            {
                return base.Loading;
            }
            set
            {
                base.Loading = value;
                // IsNoDataVisible depends on Loading, so it is re-raised whenever Loading changes.
                RaisePropertyChanged(() => IsNoDataVisible);
            }
        }

        public bool IsNoDataVisible
        {
            get
            {
                // True only once loading has finished and the list is empty.
                return (LabTestList == null || !LabTestList.Any()) && !Loading;
            }
        }
    }
}
