/*
 * Drives the last step of the patient merge preview: it shows the professional services of both
 * patients and starts the actual merge. It reacts only to PatientMergePreviewEvent with Step
 * PreviewClinicalServicesInformation. Each event stores the pre-merge data, clears both lists and,
 * when the event is open with a patient to merge, asks the controller for service data, which the
 * callback turns into list items. Merge closes the preview and hands the two patients' unique IDs
 * to the merge workflow proxy. Previous returns to the prescriptions step and Cancel only closes.
 */
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientMergeClinicalServicesInformationViewModel : ContainerViewModel
    {
        /// <summary>
        /// Null until the first matching event, which keeps MergeCommand disabled.
        /// </summary>
        private PatientPreMergeDataContract _preMergeData;

        /// <summary>
        /// Each dependency is wrapped in Lazy so its factory runs only on first use.
        /// </summary>
        private readonly Lazy<IMergePatientWorkflowProxy> _mergePatientWorkflowProxy;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<IPatientModuleController> _patientController;

        private IMergePatientWorkflowProxy MergePatientWorkflowProxy => _mergePatientWorkflowProxy.Value;
        private IWorkflowClientController WorkflowClientController => _workflowClientController.Value;
        private IPatientModuleController PatientModuleController => _patientController.Value;

        public DelegateCommand MergeCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        public DelegateCommand PreviousCommand { get; private set; }

        public ObservableConcurrentCollection<ClinicalServiceInformationItemViewModel> SourceClinicalServices { get; private set; }

        public ObservableConcurrentCollection<ClinicalServiceInformationItemViewModel> DestinationClinicalServices { get; private set; }

        public PatientMergeClinicalServicesInformationViewModel(Func<IPatientModuleController> patientController,
                                                                Func<IMergePatientWorkflowProxy> mergePatientWorkflowProxy,
                                                                Func<IWorkflowClientController> workflowClientController)
            : base(typeof(PatientMergeClinicalServicesInformationViewModel).Name)
        {
            _mergePatientWorkflowProxy = new Lazy<IMergePatientWorkflowProxy>(mergePatientWorkflowProxy);
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);

            // The filter limits the handler to this step's events, and it runs synchronously on
            // the publishing thread under a strong subscription reference.
            EventManager.Subscribe<PatientMergePreviewEvent>(PreCalculateMergeAsync, ThreadOption.PublisherThread,
                                                                 keepSubscriberReferenceAlive: true,
                                                                 filter: e => e.Step == PatientMergePreviewStep.PreviewClinicalServicesInformation);

            MergeCommand = new DelegateCommand(ExecuteMerge, CanExecuteMerge);
            CancelCommand = new DelegateCommand(ExecuteCancel);
            PreviousCommand = new DelegateCommand(ExecutePrevious);

            SourceClinicalServices = new ObservableConcurrentCollection<ClinicalServiceInformationItemViewModel>();
            DestinationClinicalServices = new ObservableConcurrentCollection<ClinicalServiceInformationItemViewModel>();
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteMerge()
        {
            // The preview is closed before the merge is requested, so the dialog is dismissed
            // whatever the workflow call does.
            EventManager.Publish(new PatientMergePreviewEvent
                                     {
                                         IsOpen = false
                                     });

            // The merge runs under the master identifier of the current workflow and takes the
            // source and destination patients' unique IDs from the stored pre-merge data.
            MergePatientWorkflowProxy.MergePatient(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                                                   _preMergeData.SourcePatient.UniqueId,
                                                   _preMergeData.DestinationPatient.UniqueId);
        }

        private bool CanExecuteMerge()
        {
            // Raised again by SetPreMergeData whenever new data arrives.
            return _preMergeData != null;
        }

        [ValidationErrorHandling]
        protected virtual void ExecutePrevious()
        {
            // Going back republishes the prescriptions step with the same pre-merge data.
            EventManager.Publish(new PatientMergePreviewEvent
            {
                Step = PatientMergePreviewStep.PreviewPrescriptionsInformation,
                PatientToMerge = _preMergeData.SourcePatient.ToDataContractBase(),
                PatientPreMerge = _preMergeData,
                IsOpen = true,
            });
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // Carries only IsOpen = false, without step or patient data.
            EventManager.Publish(new PatientMergePreviewEvent
                                     {
                                         IsOpen = false
                                     });
        }

        private void PreCalculateMergeAsync(PatientMergePreviewEvent e)
        {
            // Cleared in the callback, or below when no fetch is made.
            Loading = true;

            // Applied for every matching event, so the lists are emptied before any new data is
            // requested.
            SetPreMergeData(e.PatientPreMerge);

            if (e.IsOpen && e.PatientToMerge != null)
            {
                // Services are fetched for the patient to merge paired with the application's
                // currently active patient.
                PatientModuleController.GetClinicalServicePreMergeData(e.PatientToMerge,
                                                                       ViewModelFactory.ApplicationContext.ActivePatient.ToDataContractBase(),
                                                                       PreCalculateMergeCallback);
            }
            else
            {
                Loading = false;
            }
        }

        private void SetPreMergeData(PatientPreMergeDataContract preMergeData)
        {
            _preMergeData = preMergeData;
            SourceClinicalServices.Clear();
            DestinationClinicalServices.Clear();
            // An empty property name refreshes every binding, including both patient names.
            RaisePropertyChanged(string.Empty);

            MergeCommand.RaiseCanExecuteChanged();
        }

        private void PreCalculateMergeCallback(ClinicalServicePreMergeDataContract preMergeData)
        {
            // Each professional service becomes one item, in the order the controller returns
            // them, without grouping or sorting.
            foreach (var professionalService in preMergeData.SourceProfessionalServices)
            {
                SourceClinicalServices.Add(new ClinicalServiceInformationItemViewModel(professionalService));
            }

            foreach (var professionalService in preMergeData.DestinationProfessionalServices)
            {
                DestinationClinicalServices.Add(new ClinicalServiceInformationItemViewModel(professionalService));
            }

            // Lets bindings pick up the filled lists and names before Loading is cleared.
            RaisePropertyChanged(string.Empty);
            Loading = false;
        }

        #region Properties

        public string SourcePatientFullName => GetPatientFullName(_preMergeData?.SourcePatient);

        public string DestinationPatientFullName => GetPatientFullName(_preMergeData?.DestinationPatient);

        private static string GetPatientFullName(PatientDataContract patient)
        {
            if (patient != null)
            {
                // Returns the LastCommaFirst form of the name, lowercased; a null patient gets the
                // placeholder below.
                return patient.FullName(FullNameFormat.LastCommaFirst).ToLower();
            }

            return Resources.Global.UnavailableContent;
        }

        #endregion
    }
}
