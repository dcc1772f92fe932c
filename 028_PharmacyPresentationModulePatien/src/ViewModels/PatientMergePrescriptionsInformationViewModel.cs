/*
 * Shows the prescriptions of two patients side by side as one step of a patient-merge preview, and
 * moves the preview between steps. The view model listens for PatientMergePreviewEvent, filtered
 * to the prescriptions step. When that event arrives, it stores the pre-merge data and clears both
 * lists. If the preview is open and names a patient to merge, it asks the patient controller for
 * prescription pre-merge data, with the active patient as the other side. The callback fills
 * SourcePrescriptions and DestinationPrescriptions, then clears Loading. Next, Previous and Cancel
 * act by publishing new PatientMergePreviewEvent instances, so the stored pre-merge data is the
 * state shared between the event handler and the commands.
 */
using Pharmacy.Presentation.Container;
using Microsoft.Practices.Prism.Commands;
using System;
using Infrastructure.DataContract.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Helpers;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientMergePrescriptionsInformationViewModel: ContainerViewModel
    {
		#region Fields

		private PatientPreMergeDataContract _preMergeData;

        /// <summary>
        /// The controller factory runs only when PatientModuleController is first read, which
        /// happens when an open preview event with a patient to merge arrives.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;

		#endregion

		#region Controller Instances

		private IPatientModuleController PatientModuleController
		{
			get { return _patientController.Value; }
		}

		#endregion

		#region ICommand

		public DelegateCommand NextCommand {
			get; private set;
		}


		public DelegateCommand CancelCommand {
			get; private set;
		}


		public DelegateCommand PreviousCommand {
			get; private set;
		}

		#endregion	
	
		public ObservableConcurrentCollection<PrescriptionInformationItemViewModel> SourcePrescriptions { get; private set; }

        public ObservableConcurrentCollection<PrescriptionInformationItemViewModel> DestinationPrescriptions { get; private set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PatientMergePrescriptionsInformationViewModel(Func<IPatientModuleController> patientController)
            : base(typeof(PatientMergePrescriptionsInformationViewModel).Name)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);

			// Because of the filter, only events whose Step is PreviewPrescriptionsInformation
			// reach the handler.
			EventManager.Subscribe<PatientMergePreviewEvent>(PreCalculateMergeAsync, filter: e => e.Step == PatientMergePreviewStep.PreviewPrescriptionsInformation);

			// Next stays disabled until pre-merge data has been stored; SetPreMergeData re-raises
			// CanExecuteChanged so the button refreshes.
			NextCommand = new DelegateCommand(ExecuteNext, CanExecuteNext);
			CancelCommand = new DelegateCommand(ExecuteCancel);
			PreviousCommand = new DelegateCommand(ExecutePrevious);

            SourcePrescriptions = new ObservableConcurrentCollection<PrescriptionInformationItemViewModel>();
            DestinationPrescriptions = new ObservableConcurrentCollection<PrescriptionInformationItemViewModel>();
        }
        
		#region ICommand Events

		[ValidationErrorHandling]
		protected virtual void ExecuteNext()
		{
			// The stored pre-merge data is forwarded as is, so the following step receives the
			// data already held here; PatientToMerge is the source patient converted to its base
			// contract.
			EventManager.Publish(new PatientMergePreviewEvent
			{
				Step = PatientMergePreviewStep.PreviewClinicalServicesInformation,
				PatientToMerge = _preMergeData.SourcePatient.ToDataContractBase(),
				PatientPreMerge = _preMergeData,
				IsOpen = true
			});
		}

		private bool CanExecuteNext()
		{
			return _preMergeData != null;
		}

		[ValidationErrorHandling]
		protected virtual void ExecutePrevious()
		{
			EventManager.Publish(new PatientMergePreviewEvent
			{
				Step = PatientMergePreviewStep.PreviewClinicalServicesInformation,
				PatientToMerge = _preMergeData.SourcePatient.ToDataContractBase(),
				PatientPreMerge = _preMergeData,
				IsOpen = true
			});
		}

		[ValidationErrorHandling]
		protected virtual void ExecuteCancel()
		{
			// Closing the preview only needs IsOpen set to false, so no step, patient or data is
			// sent.
			EventManager.Publish(new PatientMergePreviewEvent
			{
				IsOpen = false
			});
		}

		#endregion
		
		#region Events

		private void PreCalculateMergeAsync(PatientMergePreviewEvent e)
		{
			// Loading is cleared either in PreCalculateMergeCallback or right away when there is
			// nothing to fetch.
			Loading = true;

			SetPreMergeData(e.PatientPreMerge);

			// On a closed preview or a missing patient to merge, the lists stay empty, because
			// SetPreMergeData has just cleared them.
			if (e.IsOpen && e.PatientToMerge != null)
			{
				// The event's patient is the source side and the application's active patient is
				// the destination side.
				PatientModuleController.GetPrescriptionPreMergeData(e.PatientToMerge, ViewModelFactory.ApplicationContext.ActivePatient.ToDataContractBase(), PreCalculateMergeCallback);
			}
			else
			{
				Loading = false;
			}
		}

		private void SetPreMergeData(PatientPreMergeDataContract preMergeData)
		{
			_preMergeData = preMergeData;

			// Clearing first keeps rows from an earlier event from mixing with the new result,
			// since the callback only appends.
			this.SourcePrescriptions.Clear();
			this.DestinationPrescriptions.Clear();

			// An empty property name tells bindings that every property changed, so both full-name
			// properties re-read _preMergeData.
			RaisePropertyChanged(string.Empty);
			NextCommand.RaiseCanExecuteChanged();
		}

		private void PreCalculateMergeCallback(PrescriptionPreMergeDataContract preMergeData)
		{
			foreach (var lastPrescriptionServiceRow in preMergeData.SourceLastPrescriptionServices)
			{
				SourcePrescriptions.Add(new PrescriptionInformationItemViewModel(lastPrescriptionServiceRow));
			}

			foreach (var lastPrescriptionServiceRow in preMergeData.DestinationLastPrescriptionServices)
			{
				DestinationPrescriptions.Add(new PrescriptionInformationItemViewModel(lastPrescriptionServiceRow));
			}

			RaisePropertyChanged(string.Empty);
			Loading = false;
		}
		
		#endregion

		#region Public Methods & Properties

		/// <summary>
		/// If there is no pre-merge data, or the patient is not a PatientDataContract, the cast
		/// yields null and the name falls back to the UnavailableContent resource.
		/// </summary>
		public string SourcePatientFullName { get { return GetPatientFullName(_preMergeData?.SourcePatient as PatientDataContract); } }

		public string DestinationPatientFullName { get { return GetPatientFullName(_preMergeData?.DestinationPatient as PatientDataContract); } }

		private static string GetPatientFullName(PatientDataContract patient)
		{
			return patient != null ? patient.FullName() : Resources.Global.UnavailableContent;
		}

		#endregion
	}
}
