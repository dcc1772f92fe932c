/*
 * Shows the clinical notes of the source and destination patients side by side during a
 * step-by-step patient merge preview. The view model reacts only to PatientMergePreviewEvent whose
 * Step is PreviewClinicalNotes. Each such event stores the pre-merge data and clears both lists.
 * When the event is open and names a patient to merge, the controller fetches notes for that
 * patient and the active patient, and the callback fills the lists. Next and Previous republish
 * the event with the neighbouring step and the same pre-merge data, while Cancel publishes a
 * closed event. Loading stays on from the event until the callback, or until the no-fetch branch
 * clears it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.PrismEvents;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientMergeClinicalNotesViewModel : ContainerViewModel
    {
        /// <summary>
        /// Replaced by every matching event and null before the first one, which keeps NextCommand
        /// disabled.
        /// </summary>
        private PatientPreMergeDataContract _preMergeData;

        /// <summary>
        /// The controller factory runs on first use, not at construction.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;

        /// <summary>
        /// Rebuilt on every read of the matching collection view property rather than kept up to
        /// date.
        /// </summary>
        protected ICollectionView _sourceClinicalCollectionView;
        protected ICollectionView _destinationClinicalCollectionView;

        private IPatientModuleController PatientModuleController => _patientController.Value;

        public DelegateCommand NextCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        public DelegateCommand PreviousCommand { get; private set; }

        public ObservableConcurrentCollection<ClinicalNoteItemViewModel> SourceClinicalNotes { get; private set; }

        public ObservableConcurrentCollection<ClinicalNoteItemViewModel> DestinationClinicalNotes { get; private set; }

        public PatientMergeClinicalNotesViewModel(Func<IPatientModuleController> patientController)
            : base(typeof(PatientMergeClinicalNotesViewModel).Name)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);

            // The filter lets only this step's events through, PublisherThread runs the handler
            // synchronously on the publishing thread, and the strong reference keeps the
            // subscription from being dropped while this object is otherwise unreferenced.
            EventManager.Subscribe<PatientMergePreviewEvent>(PreCalculateMergeAsync, ThreadOption.PublisherThread,
                                                                 keepSubscriberReferenceAlive: true,
                                                                 filter: e => e.Step == PatientMergePreviewStep.PreviewClinicalNotes);

            NextCommand = new DelegateCommand(ExecuteNext, CanExecuteNext);
            CancelCommand = new DelegateCommand(ExecuteCancel);
            PreviousCommand = new DelegateCommand(ExecutePrevious);

            SourceClinicalNotes = new ObservableConcurrentCollection<ClinicalNoteItemViewModel>();
            DestinationClinicalNotes = new ObservableConcurrentCollection<ClinicalNoteItemViewModel>();
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteNext()
        {
            // Forwarding the same pre-merge data lets the prescriptions step rebuild its own view,
            // with the source patient as the patient to merge.
            EventManager.Publish(new PatientMergePreviewEvent
            {
                Step = PatientMergePreviewStep.PreviewPrescriptionsInformation,
                PatientToMerge = _preMergeData.SourcePatient.ToDataContractBase(),
                PatientPreMerge = _preMergeData,
                IsOpen = true,
            });
        }

        /// <summary>
        /// SetPreMergeData raises CanExecuteChanged, so the button re-evaluates each time new data
        /// arrives.
        /// </summary>
        private bool CanExecuteNext()
        {
            return _preMergeData != null;
        }

        [ValidationErrorHandling]
        protected virtual void ExecutePrevious()
        {
            // Going back re-enters the insurance coverage step with the data this step received.
            EventManager.Publish(new PatientMergePreviewEvent
            {
                Step = PatientMergePreviewStep.PreviewInsuranceCoverage,
                PatientToMerge = _preMergeData.SourcePatient.ToDataContractBase(),
                PatientPreMerge = _preMergeData,
                IsOpen = true,
            });
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // Only IsOpen is set; no step or patient data travels with the close.
            EventManager.Publish(new PatientMergePreviewEvent
                                     {
                                         IsOpen = false
                                     });
        }

        private void PreCalculateMergeAsync(PatientMergePreviewEvent e)
        {
            // Set before the fetch and cleared in PreCalculateMergeCallback, or below when no
            // fetch is made.
            Loading = true;

            // Runs for every matching event, so stale lists are cleared even when no new data will
            // be fetched.
            SetPreMergeData(e.PatientPreMerge);

            // The notes are fetched for the patient to merge paired with the application's
            // currently active patient.
            if (e.IsOpen && e.PatientToMerge != null)
            {
                PatientModuleController.GetClinicalNotesPreMergeData(e.PatientToMerge,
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
            SourceClinicalNotes.Clear();
            DestinationClinicalNotes.Clear();
            // An empty property name tells bindings that every property changed, so names and
            // collection views refresh against the new state.
            RaisePropertyChanged(string.Empty);

            NextCommand.RaiseCanExecuteChanged();
        }

        private void PreCalculateMergeCallback(ClinicalNotesPreMergeDataContract preMergeData)
        {
            // Note groups are ordered by subject name, with a missing subject sorting first as a
            // null key, and each detail becomes one item carrying its group's subject. Groups "B"
            // with two details and "A" with one yield A's item, then B's two.
            foreach (var n in preMergeData.SourceClinicalNotes.OrderBy(n => n.Subject?.Name))
            {
                SourceClinicalNotes.AddRange(n.NoteDetails.Select(detail => new ClinicalNoteItemViewModel(n.Subject, detail)));
            }

            foreach (var n in preMergeData.DestinationClinicalNotes.OrderBy(n => n.Subject?.Name))
            {
                DestinationClinicalNotes.AddRange(n.NoteDetails.Select(detail => new ClinicalNoteItemViewModel(n.Subject, detail)));
            }

            // Refreshing every property makes the collection view getters rebuild from the lists
            // now filled.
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
                // Yields the LastCommaFirst form of the name, lowercased.
                return patient.FullName(FullNameFormat.LastCommaFirst).ToLower();
            }

            // A missing patient shows placeholder text instead of an empty label.
            return Resources.Global.UnavailableContent;
        }

        public ICollectionView SourceClinicalNoteCollection
        {
            get
            {
                if (SourceClinicalNotes != null)
                {
                    // ToList takes a snapshot, so the view gets a fresh list on each read, and the
                    // grouping is added to a new view rather than stacked on an old one. Items
                    // added later appear only when the property is read again, which the
                    // all-property notifications trigger. Items are grouped by their NoteHeader
                    // property.
                    _sourceClinicalCollectionView = CollectionViewSource.GetDefaultView(SourceClinicalNotes.ToList());
                    _sourceClinicalCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("NoteHeader"));
                }
                else
                {
                    _sourceClinicalCollectionView = null;
                }

                return _sourceClinicalCollectionView;
            }
        }

        public ICollectionView DestinationClinicalNoteCollection
        {
            get
            {
                if (DestinationClinicalNotes != null)
                {
                    // Same snapshot-and-group approach as the source view, applied to the
                    // destination patient's notes.
                    _destinationClinicalCollectionView = CollectionViewSource.GetDefaultView(DestinationClinicalNotes.ToList());
                    _destinationClinicalCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("NoteHeader"));
                }
                else
                {
                    _destinationClinicalCollectionView = null;
                }

                return _destinationClinicalCollectionView;
            }
        }

        #endregion
    }
}
