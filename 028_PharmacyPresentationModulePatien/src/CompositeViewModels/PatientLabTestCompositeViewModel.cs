using System;
using System.Collections.Generic;
using System.Windows.Input;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Lab tests of the active patient: the list of tests, the results of the selected test and
    /// the DSQ results.
    /// </summary>
    public class PatientLabTestCompositeViewModel : CompositeViewModel
    {
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<IPatientLabTestController> _patientLabTestController;
        private readonly Lazy<IPatientLabTestListViewModel> _patientLabTestList;
        private readonly Lazy<IPatientLabTestDetailViewModel> _patientLabTestDetail;
        private readonly Lazy<IPatientLabTestDSQViewModel> _patientLabTestDSQ;
        private bool? _includeDeletedResultsAtNextSelection;
        private readonly DelegateCommand _printLabResultsCommand;
        private readonly DelegateCommand _managePatientLabReferenceRangesCommand;
        private readonly DelegateCommand _dsqLabResultsCommand;
        private readonly DelegateCommand _labTestCreateCommand;

        public PatientLabTestCompositeViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPatientLabTestController> patientLabTestControllerFactory)
            : base(typeof(PatientLabTestCompositeViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _patientLabTestController = new Lazy<IPatientLabTestController>(patientLabTestControllerFactory);
            _patientLabTestList = GetViewModelFactory<IPatientLabTestListViewModel>();
            _patientLabTestDetail = GetViewModelFactory<IPatientLabTestDetailViewModel>();
            _patientLabTestDSQ = GetViewModelFactory<IPatientLabTestDSQViewModel>();

            EventManager.Subscribe<ViewActivateEvent>(OnViewActivate);

            _printLabResultsCommand = new DelegateCommand(() => EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintLabResults }));

            _managePatientLabReferenceRangesCommand = new DelegateCommand(() => EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabReferenceRanges }));
            _dsqLabResultsCommand = new DelegateCommand(() => EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTestDSQDetail }));
            _labTestCreateCommand = new DelegateCommand(() => EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<LabResultDataContract> { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTest, AdditionalData = new LabResultDataContract() }));

            RegisterCommands(this, ButtonCommandContext.LabTests);
        }

        #region Properties

        public IPatientLabTestListViewModel PatientLabTestList
        {
            get
            {
                var list = _patientLabTestList.Value;
                list.ParentCompositeViewModel = this;
                return list;
            }
        }

        public IPatientLabTestDetailViewModel PatientLabTestDetail
        {
            get
            {
                var detail = _patientLabTestDetail.Value;
                detail.ParentCompositeViewModel = this;
                return detail;
            }
        }

        public IPatientLabTestDSQViewModel PatientLabTestDSQ
        {
            get
            {
                var dsq = _patientLabTestDSQ.Value;
                dsq.ParentCompositeViewModel = this;
                return dsq;
            }
        }

        /// <summary>
        /// The ribbon's print button: the lab results print popup, on the active patient.
        /// </summary>
        public ICommand PrintLabResultsCommand => _printLabResultsCommand;

        /// <summary>
        /// The ribbon's reference ranges and DSQ results buttons: their popups, on the active patient.
        /// </summary>
        public ICommand ManagePatientLabReferenceRangesCommand => _managePatientLabReferenceRangesCommand;

        public ICommand DsqLabResultsCommand => _dsqLabResultsCommand;

        /// <summary>
        /// The ribbon's new lab result and lab test manager buttons: the lab result popup, and the
        /// manager on the test selected in the detail.
        /// </summary>
        public ICommand LabTestCreateCommand => _labTestCreateCommand;

        public ICommand ManageLabTestCommand => PatientLabTestDetail.ManageLabTestCommand;

        #endregion

        #region Methods

        /// <summary>
        /// True while an update workflow of the active patient is open: results are then read-only.
        /// </summary>
        public bool IsPatientInUpdate()
        {
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;
            return patient != null && _workflowClientController.Value.IsUpdatePatientWorkflowExists(patient.UniqueId);
        }

        /// <summary>
        /// Called by the list when its selection changes; the detail shows the selected test.
        /// </summary>
        public void OnLabTestSelected(PatientLabTestItemViewModel selectedLabTest)
        {
            // A choice made by RefreshView applies to the one selection that follows it.
            var includeDeletedResults = _includeDeletedResultsAtNextSelection ?? PatientLabTestList.IncludeDeleted;
            _includeDeletedResultsAtNextSelection = null;
            PatientLabTestDetail.RefreshView(selectedLabTest, includeDeletedResults);
        }

        /// <summary>
        /// Reloads the list and selects the given test; the detail follows the selection, with or
        /// without the deleted results.
        /// </summary>
        public void RefreshView(Guid selectedLabTestUniqueId, bool includeDeletedResults)
        {
            _includeDeletedResultsAtNextSelection = includeDeletedResults;
            PatientLabTestList.RefreshView(selectedLabTestUniqueId);
        }

        /// <summary>
        /// Reference ranges of the active patient, for every lab test.
        /// </summary>
        public void GetPatientLabReferenceRanges(Action<IEnumerable<LabReferenceRangeDataContract>> callback)
        {
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (patient == null)
            {
                callback(new LabReferenceRangeDataContract[0]);
                return;
            }

            _patientLabTestController.Value.GetPatientLabReferenceRanges(new GetPatientLabReferenceRangesDataContract { PatientUniqueId = patient.UniqueId }, callback);
        }

        private void OnViewActivate(ViewActivateEvent e)
        {
            // The list is reloaded for the active patient each time the lab tests view opens.
            if (e.ViewKey == ViewportViews.LabTests.ToString())
            {
                PatientLabTestList.RefreshView();
                PatientLabTestDSQ.ValidateRefreshInitial();
            }
        }

        #endregion
    }
}
