/*
 * Builds the two lists of clinical differences, clinical problems and medical conditions, that are
 * shown when the current patient is synced against a DIS profile. RefreshDisplayedList runs on the
 * UI thread and rebuilds both collections by comparing the patient's local data with a DIS
 * profile, which is either passed in or fetched through DisDataHandler. It then raises change
 * notifications and clears the all-local and all-remote flags. Every difference row built from a
 * comparison subscribes OnSelectionChange, which sends the selected rows of both lists to the
 * composite view model. UpdateDifferencesGrid applies the all-checked flags to every row of both
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Compare;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewportManager;
using PatientSyncDisClinicalInformationViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientSyncDisClinicalInformationViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Clinical Information View Model
    /// </summary>
    public class PatientSyncDisClinicalInformationViewModel : PatientSyncBaseViewModel, IPatientSyncDisClinicalInformationViewModel
    {
        #region Constructor + Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public PatientSyncDisClinicalInformationViewModel(Func<IDisDataHandler> disDataHandler, Func<ICdmDataHandler> cdmDataHandler):base(typeof (PatientSyncDisClinicalInformationViewModel).Name)
        {
            // The factories are wrapped in Lazy, so each handler is created only when
            // DisDataHandler or CdmDataHandler is first read, and the same instance is reused
            // after that.
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
            ClinicalProblemDifferences = new ObservableConcurrentCollection<ClinicalInformationDifferenceItemViewModel>();
            MedicalConditionDifferences = new ObservableConcurrentCollection<ClinicalInformationDifferenceItemViewModel>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Holds the profile that was passed to the last clinical problem build. It stays null when
        /// that build fell back to the fetched profile.
        /// </summary>
        protected DisProfileDataContract DISProfile;

        private readonly Lazy<IDisDataHandler> _disDataHandler;
        private IDisDataHandler DisDataHandler { get { return _disDataHandler.Value; } }

        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;
        private ICdmDataHandler CdmDataHandler { get { return _cdmDataHandler.Value; } }

        /// <summary>
        /// composite viewport view type
        /// </summary>
        public override ViewportViews ViewportViewType
        {
            get
            {
                return ViewportViews.PatientSyncDisClinicalInformation;
            }
        }
        /// <summary>
        /// Clinical Problem differences item source
        /// </summary>
        public ObservableConcurrentCollection<ClinicalInformationDifferenceItemViewModel> ClinicalProblemDifferences { get; private set; }
        /// <summary>
        /// Medical Condition differences item source
        /// </summary>
        public ObservableConcurrentCollection<ClinicalInformationDifferenceItemViewModel> MedicalConditionDifferences { get; private set; }

        #endregion

        #region Functions

        /// <summary>
        /// Get the selected Clinical Problem Differences
        /// </summary>
        /// <returns>list component</returns>
        public List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> GetSelectedClinicalProblemDifferences()
        {
            // Rows whose Selection is None are left out. Each call returns a new list, typed as
            // the row interface.
            return ClinicalProblemDifferences.Where(cp => cp.Selection != CompareSelectionChoice.None).ToList<IDifferenceItemViewModel<ClinicalInformationItemDataContract>>();
        }

        /// <summary>
        /// Get the selected Medical Condition Differences
        /// </summary>
        /// <returns>list component</returns>
        public List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> GetSelectedMedicalConditionDifferences()
        {
            return MedicalConditionDifferences.Where(mc => mc.Selection != CompareSelectionChoice.None).ToList<IDifferenceItemViewModel<ClinicalInformationItemDataContract>>();
        }

        /// <summary>
        /// Build Clinical Problem Differences collection
        /// </summary>
        /// <param name="disProfile">for RMS</param>
        private void BuildClinicalProblemDifferencesCollection(DisProfileDataContract disProfile)
        {
            // Stored before the fallback below, so DISProfile records only what the caller
            // supplied.
            DISProfile = disProfile;
            // Computed before the next assignment overwrites disProfile, so it is true only when a
            // caller passed a profile, not when one was fetched.
            var isRefreshingWithNewList = disProfile != null;
            // Cleared before the early return, so a missing profile leaves the list empty rather
            // than stale.
            ClinicalProblemDifferences.Clear();
            HeaderText = PatientSyncDisClinicalInformationViewModelResources.HeaderText;

            // Falls back to the stored profile that DisDataHandler returns for the current patient
            // when no profile was passed.
            disProfile = disProfile ?? DisDataHandler.GetPatientProfile(CurrentPatient, 0);

            if (disProfile == null)
            {
                return;
            }

            // Set here and reused by BuildMedicalConditionDifferencesCollection, which runs
            // afterwards. The flag therefore comes from this build's profile.
            IsMaskedDataIncluded = disProfile.IsMaskedDataIncluded;

            var currentPatientClinicalProblems = BuildLocalClinicalProblems();
            var disClinicalProblems = new List<ClinicalProblemsDataContract>();
            // A null ClinicalProblems list is treated as empty, so every local item is compared
            // against an empty remote list.
            if (disProfile.ClinicalProblems != null)
            {
                disClinicalProblems.AddRange(disProfile.ClinicalProblems);
            }

            // Virtual, so a subclass can change the comparison while the row building below stays
            // the same.
            var comparison = CompareClinicalProblems(currentPatientClinicalProblems, disClinicalProblems);

            foreach (var diff in comparison)
            {
                // Add rows carry only DataAfter, Delete rows only DataBefore, and Update and None
                // rows carry both. All four use the same masked-data flag and CDM handler.
                switch (diff.Type)
                {
                    case DifferenceType.Add:
                        var itemAdded = new ClinicalInformationDifferenceItemViewModel(diff.DataAfter, null, DisplayMode, false, IsMaskedDataIncluded,CdmDataHandler);
                        itemAdded.SelectionChange += OnSelectionChange;
                        ClinicalProblemDifferences.Add(itemAdded);
                        break;
                    case DifferenceType.Update:
                        var itemModified = new ClinicalInformationDifferenceItemViewModel(diff.DataAfter, diff.DataBefore, DisplayMode, false, IsMaskedDataIncluded, CdmDataHandler);
                        itemModified.SelectionChange += OnSelectionChange;
                        ClinicalProblemDifferences.Add(itemModified);
                        break;
                    case DifferenceType.Delete:
                        var itemRemoved = new ClinicalInformationDifferenceItemViewModel(null, diff.DataBefore, DisplayMode, false, IsMaskedDataIncluded, CdmDataHandler);
                        itemRemoved.SelectionChange += OnSelectionChange;
                        ClinicalProblemDifferences.Add(itemRemoved);
                        break;
                    case DifferenceType.None:
                        // Unchanged rows always use DisplayOnly mode, whatever the current
                        // DisplayMode is.
                        var itemSame = new ClinicalInformationDifferenceItemViewModel(diff.DataAfter, diff.DataBefore, DifferenceDisplayMode.DisplayOnly, false, IsMaskedDataIncluded, CdmDataHandler);
                        itemSame.SelectionChange += OnSelectionChange;
                        ClinicalProblemDifferences.Add(itemSame);
                        break;
                }
            }

            // Only when a caller supplied a profile and no rows resulted, one placeholder row is
            // added: it has no data, its fourth argument is true, masked data is false, it has no
            // handler and no SelectionChange subscription. A fetched profile with no differences
            // leaves the list empty.
            if (isRefreshingWithNewList && !ClinicalProblemDifferences.Any())
            {
                ClinicalProblemDifferences.Add(new ClinicalInformationDifferenceItemViewModel(null, null, DisplayMode, true, false, null));
            }
        }

        /// <summary>
        /// Compare Clinical Problem  List
        /// </summary>
        /// <param name="localClinicalProblems">local last sign off profile items</param>
        /// <param name="disClinicalProblems">remote profile items</param>
        /// <returns>compare differences</returns>
        protected virtual List<CompareDifference<ClinicalProblemsDataContract>> CompareClinicalProblems(
            List<ClinicalProblemsDataContract> localClinicalProblems, List<ClinicalProblemsDataContract> disClinicalProblems)
        {
            // The third argument is true when DisplayAllInformation is set or the view is
            // display-only. The last argument is always false here.
            return DisCompareUtil.CompareClinicalProblems(localClinicalProblems,
                                                                    disClinicalProblems,
                                                                    DisplayAllInformation ||
                                                                        (DisplayMode == DifferenceDisplayMode.DisplayOnly),
                                                                    false);
        }

        /// <summary>
        /// Build Local Clinical Problem list
        /// </summary>
        /// <returns>local clinical problem</returns>
        protected virtual List<ClinicalProblemsDataContract> BuildLocalClinicalProblems()
        {
            // A new list is returned, so the comparison never receives the patient's own
            // collection object. A null ClinicalInformation or ClinicalProblemCollection gives an
            // empty list.
            var currentPatientClinicalProblems = new List<ClinicalProblemsDataContract>();
            if (CurrentPatient.ClinicalInformation != null &&
                CurrentPatient.ClinicalInformation.ClinicalProblemCollection != null)
            {
                currentPatientClinicalProblems.AddRange(CurrentPatient.ClinicalInformation.ClinicalProblemCollection);
            }
            return currentPatientClinicalProblems;
        }

        /// <summary>
        /// Build Medical Condition Differences collection
        /// </summary>
        private void BuildMedicalConditionDifferencesCollection()
        {
            // Cleared before the fetch, so a missing profile leaves an empty list.
            MedicalConditionDifferences.Clear();
          
            // Always uses the stored profile from DisDataHandler, even when RefreshDisplayedList
            // was given a profile.
            var disProfile = DisDataHandler.GetPatientProfile(CurrentPatient, 0);

            if (disProfile == null)
            {
                return;
            }

            // Uses the same "show everything" flag as the clinical problem comparison.
            var comparison = DisCompareUtil.CompareMedicalConditions(CurrentPatient, disProfile, DisplayAllInformation ||
                                                                        (DisplayMode == DifferenceDisplayMode.DisplayOnly));

            foreach (var diff in comparison)
            {
                switch (diff.Type)
                {
                    case DifferenceType.Add:
                        var itemAdded = new ClinicalInformationDifferenceItemViewModel(diff.DataAfter, null, DisplayMode, false, IsMaskedDataIncluded, CdmDataHandler);
                        itemAdded.SelectionChange += OnSelectionChange;
                        MedicalConditionDifferences.Add(itemAdded);
                        break;
                    case DifferenceType.Update:
                        var itemModified = new ClinicalInformationDifferenceItemViewModel(diff.DataAfter, diff.DataBefore, DisplayMode, false, IsMaskedDataIncluded, CdmDataHandler);
                        itemModified.SelectionChange += OnSelectionChange;
                        MedicalConditionDifferences.Add(itemModified);
                        break;
                    case DifferenceType.Delete:
                        // Deleted conditions whose before item has IsSetAsOfflineMode set get no
                        // row. Clinical problem deletes have no such filter, and this list never
                        // gets a placeholder row.
                        if (!diff.DataBefore.IsSetAsOfflineMode)
                        {
                            var itemRemoved = new ClinicalInformationDifferenceItemViewModel(null, diff.DataBefore, DisplayMode, false, IsMaskedDataIncluded, CdmDataHandler);
                            itemRemoved.SelectionChange += OnSelectionChange;
                            MedicalConditionDifferences.Add(itemRemoved);
                        }
                        break;
                    case DifferenceType.None:
                        var itemSame = new ClinicalInformationDifferenceItemViewModel(diff.DataAfter, diff.DataBefore, DifferenceDisplayMode.DisplayOnly, false, IsMaskedDataIncluded, CdmDataHandler);
                        itemSame.SelectionChange += OnSelectionChange;
                        MedicalConditionDifferences.Add(itemSame);
                        break;
                }
            }
        }
        /// <summary>
        /// Is Medical Condition Visible
        /// </summary>
        public virtual bool MedicalConditionVisibility
        {
            get
            {
                // Always true in this class. It is virtual so a subclass can hide the medical
                // condition section.
                return true;
            }
        }

        public virtual string ClinicalProblemsSectionHeader
        {
            get
            {
                // Virtual, so a subclass can supply a different section header.
                return PatientSyncDisClinicalInformationViewModelResources.ClinicalProblemsSectionHeader_Text;
            }
        }
        /// <summary>
        /// Build the items source for the Differences Display
        /// </summary>
        /// <param name="disProfile">for RMS</param>
        public override void RefreshDisplayedList(DisProfileDataContract disProfile)
        {

            // The whole rebuild runs through Dispatcher.LaunchInUiThread. Clinical problems must
            // be built first because that build sets IsMaskedDataIncluded, which the medical
            // condition rows then use.
            Dispatcher.LaunchInUiThread(() =>
                                            {
                                                // refresh the items source
                                                BuildClinicalProblemDifferencesCollection(disProfile);
                                                // force refresh UI
                                                RaisePropertyChanged(() => ClinicalProblemDifferences);

                                                // refresh the items source
                                                BuildMedicalConditionDifferencesCollection();
                                                // force refresh UI
                                                RaisePropertyChanged(() => MedicalConditionDifferences);

                                                // Raised after both lists are rebuilt, so the
                                                // visibility bindings are reevaluated once the new
                                                // rows exist.
                                                RaisePropertyChanged(() => DisplayModeVisibilityLocal );
                                                RaisePropertyChanged(() => DisplayModeVisibilityRemote );

                                                // reset all checked
                                                LocalAllChecked = false;
                                                // The all-checked flags are cleared after each
                                                // rebuild, and each change is raised explicitly.
                                                RaisePropertyChanged(() => LocalAllChecked);
                                                RemoteAllChecked = false;
                                                RaisePropertyChanged(() => RemoteAllChecked);
                                            });
        }

        /// <summary>
        /// Update the differences grid, when either all right or all left is checked
        /// </summary>
        protected override void UpdateDifferencesGrid()
        {
            // A row is set to Local only if LocalAllChecked is set, it has a Source and
            // LocalCheckVisibility is true. Local takes priority when both flags are set. For
            // example, with LocalAllChecked true and a row whose Source is null, the row becomes
            // Remote only if RemoteAllChecked is also set and the Destination rule holds;
            // otherwise it becomes None. CheckedLocked is true whenever either flag is set.
            foreach (var item in ClinicalProblemDifferences)
            {
                item.CheckedLocked = LocalAllChecked || RemoteAllChecked;
                if (LocalAllChecked && item.Source != null && item.LocalCheckVisibility == true)
                {
                    item.Selection = CompareSelectionChoice.Local;
                }
                else if (RemoteAllChecked && item.Destination != null && item.RemoteCheckVisibility == true)
                {
                    item.Selection = CompareSelectionChoice.Remote;
                }
                else
                {
                    item.Selection = CompareSelectionChoice.None;
                }
            }

            // The same selection rules are applied to the medical condition rows.
            foreach (var item in MedicalConditionDifferences)
            {
                item.CheckedLocked = LocalAllChecked || RemoteAllChecked;
                if (LocalAllChecked && item.Source != null && item.LocalCheckVisibility == true)
                {
                    item.Selection = CompareSelectionChoice.Local;
                }
                else if (RemoteAllChecked && item.Destination != null && item.RemoteCheckVisibility == true)
                {
                    item.Selection = CompareSelectionChoice.Remote;
                }
                else
                {
                    item.Selection = CompareSelectionChoice.None;
                }
            }
            // Raised once, after both lists are updated.
            RaisePropertyChanged(() => IsIndividualDifferenceEnabled);
        }

        /// <summary>
        /// handle SelectionDirty change
        /// </summary>
        private void OnSelectionChange()
        {
            // With no composite view model attached, selection changes are not forwarded.
            // Otherwise a change in either list sends the current selection of both lists.
            if (PatientSyncCompositeViewModel != null)
            {
                PatientSyncCompositeViewModel.OnClinicalProblemDifferences(GetSelectedClinicalProblemDifferences());
                PatientSyncCompositeViewModel.OnMedicalConditionDifferences(GetSelectedMedicalConditionDifferences());                
            }
        }

        #endregion
    }
}
