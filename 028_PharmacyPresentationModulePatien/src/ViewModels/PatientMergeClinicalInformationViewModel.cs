/*
 * Drives the clinical-information step of the patient merge preview. It compares the patient
 * chosen for merging (source) with the active patient (destination). A PatientMergePreviewEvent
 * for this step triggers a merge pre-calculation through the patient module controller. The
 * callback stores the result in _preMergeData and rebuilds two side-by-side difference lists, one
 * for clinical problems and one for medical conditions. Previous, Next and Cancel publish the same
 * event type to move to the demographic step, move to the insurance-coverage step, or close.
 * Loading stays true from the request until the callback arrives, and Next stays disabled until
 * data is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientMergeClinicalInformationViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// Clinical information for source and destination patient.
        /// </summary>
        private PatientPreMergeDataContract _preMergeData;

        /// <summary>
        /// Lazy access to patient module controller.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientModuleController;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Patient module controller.
        /// </summary>
        private IPatientModuleController PatientModuleController => _patientModuleController.Value;

        /// <summary>
        /// Cancel command.
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Previous command.
        /// </summary>
        public DelegateCommand PreviousCommand { get; private set; }

        /// <summary>
        /// Next command.
        /// </summary>
        public DelegateCommand NextCommand { get; private set; }

        /// <summary>
        /// Differences between patients' clinical problems.
        /// </summary>
        public ObservableConcurrentCollection<ClinicalInformationDifferenceItemViewModel> ClinicalProblemDifferences { get; private set; }

        /// <summary>
        /// Differences between patients' medical conditions.
        /// </summary>
        public ObservableConcurrentCollection<ClinicalInformationDifferenceItemViewModel> MedicalConditionDifferences { get; private set; }

        #endregion Properties

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="patientModuleController">Patient module controller.</param>
        public PatientMergeClinicalInformationViewModel(Func<IPatientModuleController> patientModuleController) : base(typeof(PatientMergeClinicalInformationViewModel).Name)
        {
            // Wrapping the factory defers resolving the controller until PreCalculateMergeAsync
            // first needs it, rather than resolving it during construction.
            _patientModuleController = new Lazy<IPatientModuleController>(patientModuleController);

            // The filter lets only events for the clinical-information step reach
            // PreCalculateMergeAsync, so events published for other steps, including those sent by
            // this class, are ignored here.
            EventManager.Subscribe<PatientMergePreviewEvent>(
                PreCalculateMergeAsync,
                Microsoft.Practices.Prism.Events.ThreadOption.PublisherThread,
                true,
                e => e.Step == PatientMergePreviewStep.PreviewClinicalInformation);

            CancelCommand = new DelegateCommand(ExecuteCancel);
            PreviousCommand = new DelegateCommand(ExecutePrevious);
            // Next has a can-execute check whose state is re-evaluated in SetPreMergeData each
            // time the data changes.
            NextCommand = new DelegateCommand(ExecuteNext, CanExecuteNext);

            // Both collections are created once and then cleared and refilled, so a bound view
            // keeps the same instances across recalculations.
            ClinicalProblemDifferences = new ObservableConcurrentCollection<ClinicalInformationDifferenceItemViewModel>();
            MedicalConditionDifferences = new ObservableConcurrentCollection<ClinicalInformationDifferenceItemViewModel>();
        }

        #endregion Construction
        
        #region Execute Methods

        /// <summary>
        /// Executes "Previous" command.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecutePrevious()
        {
            // When no pre-merge data is loaded, the patient and pre-merge data are sent as null,
            // and the demographic step is still opened.
            EventManager.Publish(new PatientMergePreviewEvent
            {
                Step = PatientMergePreviewStep.PreviewDemographic,
                PatientToMerge = _preMergeData?.SourcePatient.ToDataContractBase(),
                PatientPreMerge = _preMergeData,
                IsOpen = true
            });
        }

        /// <summary>
        /// Executes "Next" command.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteNext()
        {
            // Unlike Previous, this reads _preMergeData without a null check; the command is
            // enabled only while CanExecuteNext sees data loaded.
            EventManager.Publish(new PatientMergePreviewEvent
            {
                Step = PatientMergePreviewStep.PreviewInsuranceCoverage,
                PatientToMerge = _preMergeData.SourcePatient.ToDataContractBase(),
                PatientPreMerge = _preMergeData,
                IsOpen = true
            });
        }

        /// <summary>
        /// Checks whether "Next" command can be executed.
        /// </summary>
        /// <returns>True - if command can be executed; otherwise, false.</returns>
        private bool CanExecuteNext()
        {
            return _preMergeData != null;
        }

        /// <summary>
        /// Executes "Cancel" command.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // Only IsOpen is set, and no patient or pre-merge data is carried.
            EventManager.Publish(new PatientMergePreviewEvent { IsOpen = false });
        }

        #endregion Execute Methods

        #region Load Methods

        /// <summary>
        /// Performs premerge calculations.
        /// </summary>
        /// <param name="e">Event.</param>
        public void PreCalculateMergeAsync(PatientMergePreviewEvent e)
        {
            // Clearing the data before requesting new data empties both difference lists and
            // disables Next, so results from an earlier merge are not shown while the new one is
            // calculated.
            Loading = true;
            SetPreMergeData(null);

            // A calculation needs an open wizard and a source patient. Otherwise Loading is reset
            // at once and the cleared state remains.
            if (e.IsOpen && e.PatientToMerge != null)
            {
                // The destination is always the application's active patient. Loading stays true
                // until PreCalculateMergeCallback delivers the result.
                PatientModuleController.PrecalculateMerge(e.PatientToMerge, ViewModelFactory.ApplicationContext.ActivePatient.ToDataContractBase(), PreCalculateMergeCallback);
            }
            else
            {
                Loading = false;
            }
        }

        /// <summary>
        /// Premerge data calculated.
        /// </summary>
        /// <param name="preMergeData">Premerge data.</param>
        public void PreCalculateMergeCallback(PatientPreMergeDataContract preMergeData)
        {
            SetPreMergeData(preMergeData);
            
            Loading = false;
        }

        /// <summary>
        /// Sets patient preMerge data.
        /// </summary>
        /// <param name="preMergeData">PreMerge data.</param>
        public void SetPreMergeData(PatientPreMergeDataContract preMergeData)
        {
            // The field must be set first, because both build methods and the full-name properties
            // read it.
            _preMergeData = preMergeData;

            BuildClinicalProblemDifferencesCollection();
            BuildMedicalConditionDifferencesCollection();

            // An empty property name signals that every property changed, so both full names
            // refresh together.
            RaisePropertyChanged(string.Empty);
            NextCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Builds collection of clinical problem differences between patients.
        /// </summary>
        private void BuildClinicalProblemDifferencesCollection()
        {
            // The list is cleared before the null check, so null data leaves an empty list rather
            // than stale rows.
            ClinicalProblemDifferences.Clear();

            if (_preMergeData == null)
            {
                return;
            }

            // A missing ClinicalInformation or problem collection on either side counts as an
            // empty list. If the source has none and the destination has two, the result is two
            // rows with no source item.
            var sourceClinicalProblems = new List<ClinicalProblemsDataContract>();
            if (_preMergeData.SourcePatient.ClinicalInformation != null && _preMergeData.SourcePatient.ClinicalInformation.ClinicalProblemCollection != null)
            {
                sourceClinicalProblems.AddRange(_preMergeData.SourcePatient.ClinicalInformation.ClinicalProblemCollection);
            }

            var destinationClinicalProblems = new List<ClinicalProblemsDataContract>();
            if (_preMergeData.DestinationPatient.ClinicalInformation != null && _preMergeData.DestinationPatient.ClinicalInformation.ClinicalProblemCollection != null)
            {
                destinationClinicalProblems.AddRange(_preMergeData.DestinationPatient.ClinicalInformation.ClinicalProblemCollection);
            }

            ClinicalProblemDifferences.AddRange(GetClinicalInformationItemDifferencesCollection(sourceClinicalProblems, destinationClinicalProblems));
        }

        /// <summary>
        /// Builds collection of medical condition differences between patients.
        /// </summary>
        private void BuildMedicalConditionDifferencesCollection()
        {
            // Mirrors the clinical-problem build for medical conditions: clear first, stop on null
            // data, and treat a missing collection as empty.
            MedicalConditionDifferences.Clear();

            if (_preMergeData == null)
            {
                return;
            }

            var sourceMedicalConditions = new List<MedicalConditionDataContract>();
            if (_preMergeData.SourcePatient.ClinicalInformation != null && _preMergeData.SourcePatient.ClinicalInformation.MedicalConditionCollection != null)
            {
                sourceMedicalConditions.AddRange(_preMergeData.SourcePatient.ClinicalInformation.MedicalConditionCollection);
            }

            var destinationMedicalConditions = new List<MedicalConditionDataContract>();
            if (_preMergeData.DestinationPatient.ClinicalInformation != null && _preMergeData.DestinationPatient.ClinicalInformation.MedicalConditionCollection != null)
            {
                destinationMedicalConditions.AddRange(_preMergeData.DestinationPatient.ClinicalInformation.MedicalConditionCollection);
            }

            MedicalConditionDifferences.AddRange(GetClinicalInformationItemDifferencesCollection(sourceMedicalConditions, destinationMedicalConditions));
        }

        /// <summary>
        /// Gets collection of clinical information item differences.
        /// </summary>
        /// <typeparam name="T">Type of ClinicalInformationItemDataContract.</typeparam>
        /// <param name="sourceClinicalInformationItems">Source clinical information items.</param>
        /// <param name="destinationClinicalInformationItems">Destination clinical information items.</param>
        /// <returns>List of differences between clinical information items of different patients.</returns>
        public List<ClinicalInformationDifferenceItemViewModel> GetClinicalInformationItemDifferencesCollection<T>(IEnumerable<T> sourceClinicalInformationItems, IEnumerable<T> destinationClinicalInformationItems) where T : ClinicalInformationItemDataContract
        {
            // Pairs items into rows. Each source item yields exactly one row, in source order,
            // followed by one row for each unmatched destination item. For example, source [A,
            // B(Other), C] and destination [C2, D], where C matches C2, give (A,null), (B,null),
            // (C,C2), (null,D).
            var clinicalInformationDifferences = new List<ClinicalInformationDifferenceItemViewModel>();

            // Working on a copy lets matched items be removed without altering the caller's
            // sequence.
            var destinationClinicalInformationItemsRemainder = new List<T>(destinationClinicalInformationItems);

            foreach (var sourceClinicalInformationItem in sourceClinicalInformationItems)
            {
                T destinationClinicalInformationItem = null;

                // Source items flagged MergeFlag.Other are never paired and always get a row with
                // no destination item.
                if (sourceClinicalInformationItem.MergeFlag != MergeFlag.Other)
                {
                    // Only the first remaining match is taken and then removed, so a destination
                    // item pairs at most once. With two equal destination items and one source
                    // item, the second one ends up as its own unmatched row.
                    destinationClinicalInformationItem = destinationClinicalInformationItemsRemainder.FirstOrDefault(cp => CompareClinicalInformationItems(cp, sourceClinicalInformationItem));
                    if (destinationClinicalInformationItem != null)
                    {
                        destinationClinicalInformationItemsRemainder.Remove(destinationClinicalInformationItem);
                    }
                }

                clinicalInformationDifferences.Add(new ClinicalInformationDifferenceItemViewModel(sourceClinicalInformationItem, destinationClinicalInformationItem, DifferenceDisplayMode.Synchronize, false));
            }

            // Leftover destination items follow all source rows, in their original order, with a
            // null source.
            clinicalInformationDifferences.AddRange(destinationClinicalInformationItemsRemainder.Select(destinationClinicalInformationItem => new ClinicalInformationDifferenceItemViewModel(null, destinationClinicalInformationItem, DifferenceDisplayMode.Synchronize, false)));

            return clinicalInformationDifferences;
        }

        /// <summary>
        /// Compares clinical information items for equality.
        /// </summary>
        /// <param name="item1">Clinical information item 1.</param>
        /// <param name="item2">Clinical information item 2.</param>
        /// <returns>True if clinical information items are equal; otherwise, false</returns>
        private static bool CompareClinicalInformationItems(ClinicalInformationItemDataContract item1, ClinicalInformationItemDataContract item2)
        {
            // Items from Cdm match on ItemCode.UniqueId, and other items match on exact,
            // case-sensitive Name. One Cdm item and one non-Cdm item never match.
            if (item1.IsFromCdm && item2.IsFromCdm)
            {
                return item1.ItemCode.UniqueId == item2.ItemCode.UniqueId;
            }
            else if (!item1.IsFromCdm && !item2.IsFromCdm)
            {
                return item1.Name == item2.Name;
            }

            return false;
        }

        #endregion Load Methods

        #region Patients' Properties

        /// <summary>
        /// Gets source patient's full name.
        /// </summary>
        public string SourcePatientFullName => GetPatientFullName(_preMergeData?.SourcePatient);

        /// <summary>
        /// Gets destination patient's full name.
        /// </summary>
        public string DestinationPatientFullName => GetPatientFullName(_preMergeData?.DestinationPatient);

        /// <summary>
        /// Gets patient's full name.
        /// </summary>
        /// <param name="patient">Patient.</param>
        /// <returns>Patient's full name or "N/A".</returns>
        private static string GetPatientFullName(PatientDataContract patient)
        {
            // Before any data arrives, or after it is cleared, both names show the shared
            // unavailable-content text.
            return patient != null ? patient.FullName() : Resources.Global.UnavailableContent;
        }

        #endregion Patients' Properties
    }
}
