/*
 * Shows the insurance cards of the source and destination patients during the patient merge
 * preview. It reacts only to PatientMergePreviewEvent with Step PreviewInsuranceCoverage. Each
 * such event stores the pre-merge data and clears both lists; when the event is open and names a
 * patient to merge, the controller fetches coverage data and the callback adds one item per card.
 * Next moves to the clinical services step and Previous to the clinical information step, both
 * carrying the same pre-merge data. Cancel only closes the preview.
 */
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.PrismEvents;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System.Diagnostics.CodeAnalysis;

    public class PatientMergeInsuranceCoverageViewModel : ContainerViewModel
    {
        /// <summary>
        /// Null before the first matching event, which keeps NextCommand disabled.
        /// </summary>
        private PatientPreMergeDataContract _preMergeData;

        private readonly Lazy<IPatientModuleController> _patientController;
        /// <summary>
        /// Kept as a plain factory rather than resolved here; every coverage item receives the
        /// factory itself.
        /// </summary>
        private Func<IInsuranceDataHandler> _insuranceDataHandler;

        private IPatientModuleController PatientModuleController => _patientController.Value;

        public DelegateCommand NextCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        public DelegateCommand PreviousCommand { get; private set; }

        public ObservableConcurrentCollection<InsuranceCoverageItemViewModel> SourceInsuranceCoverages { get; private set; }

        public ObservableConcurrentCollection<InsuranceCoverageItemViewModel> DestinationInsuranceCoverages { get; private set; }

        public PatientMergeInsuranceCoverageViewModel(Func<IPatientModuleController> patientController,
                                                      Func<IInsuranceDataHandler> insuranceDataHandler)
                : base(typeof(PatientMergeInsuranceCoverageViewModel).Name)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _insuranceDataHandler = insuranceDataHandler;

            // Only this step's events reach the handler, which runs synchronously on the
            // publishing thread with a strongly held subscription.
            EventManager.Subscribe<PatientMergePreviewEvent>(PreCalculateMergeAsync, ThreadOption.PublisherThread,
                                                                 keepSubscriberReferenceAlive: true,
                                                                 filter: e => e.Step == PatientMergePreviewStep.PreviewInsuranceCoverage);

            NextCommand = new DelegateCommand(ExecuteNext, CanExecuteNext);
            CancelCommand = new DelegateCommand(ExecuteCancel);
            PreviousCommand = new DelegateCommand(ExecutePrevious);

            SourceInsuranceCoverages = new ObservableConcurrentCollection<InsuranceCoverageItemViewModel>();
            DestinationInsuranceCoverages = new ObservableConcurrentCollection<InsuranceCoverageItemViewModel>();
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteNext()
        {
            // The next step is the clinical services preview (this version has no Quebec health
            // insurance step).
            EventManager.Publish(new PatientMergePreviewEvent
            {
                Step = PatientMergePreviewStep.PreviewClinicalServicesInformation,
                PatientToMerge = _preMergeData.SourcePatient.ToDataContractBase(),
                PatientPreMerge = _preMergeData,
                IsOpen = true,
            });
        }

        private bool CanExecuteNext()
        {
            // Re-evaluated whenever SetPreMergeData raises CanExecuteChanged.
            return _preMergeData != null;
        }

        [ValidationErrorHandling]
        protected virtual void ExecutePrevious()
        {
            // Going back re-enters the clinical information step with the data this step received.
            EventManager.Publish(new PatientMergePreviewEvent
            {
                Step = PatientMergePreviewStep.PreviewClinicalInformation,
                PatientToMerge = _preMergeData.SourcePatient.ToDataContractBase(),
                PatientPreMerge = _preMergeData,
                IsOpen = true,
            });
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // Only IsOpen is set; the close carries no step or patient data.
            EventManager.Publish(new PatientMergePreviewEvent
            {
                IsOpen = false
            });
        }

        private void PreCalculateMergeAsync(PatientMergePreviewEvent e)
        {
            // Stays on until the callback finishes, or until the branch below that makes no fetch.
            Loading = true;

            // Runs for every matching event, so old cards are cleared even when nothing new is
            // fetched.
            SetPreMergeData(e.PatientPreMerge);

            if (e.IsOpen && e.PatientToMerge != null)
            {
                // Coverage is fetched for the patient to merge paired with the application's
                // currently active patient.
                PatientModuleController.GetInsuranceCoveragePreMergeData(e.PatientToMerge,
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
            SourceInsuranceCoverages.Clear();
            DestinationInsuranceCoverages.Clear();
            // Notifying with an empty name refreshes every binding on this view model.
            RaisePropertyChanged(string.Empty);

            NextCommand.RaiseCanExecuteChanged();
        }

        [SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods", Justification = "SourceInsuranceCoverages doesn't have a format")]
        private void PreCalculateMergeCallback(InsuranceCoveragePreMergeDataContract preMergeData)
        {
            // One item per source card, in the order the controller returns them.
            foreach (var source in preMergeData.SourcePatientCards)
            {
                SourceInsuranceCoverages.Add(new InsuranceCoverageItemViewModel(_insuranceDataHandler, source));
            }

            foreach (var destination in preMergeData.DestinationPatientCards)
            {
                // One item per destination card, each sharing the same insurance data handler
                // factory.
                DestinationInsuranceCoverages.Add(new InsuranceCoverageItemViewModel(_insuranceDataHandler, destination));
            }

            // Bindings refresh against the filled lists before Loading is cleared.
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
                // The LastCommaFirst name form, lowercased; a null patient yields the placeholder
                // text below.
                return patient.FullName(FullNameFormat.LastCommaFirst).ToLower();
            }

            return Resources.Global.UnavailableContent;
        }
        #endregion
    }
}
