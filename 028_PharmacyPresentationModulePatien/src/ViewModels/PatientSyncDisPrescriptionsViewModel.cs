/*
 * Builds prescription status differences between the patient's last local prescription service
 * summary list and the Rx, device and unfilled summaries of a DIS profile. RefreshDisplayedList
 * rebuilds the collection on the UI thread, raises change notifications and clears the all-local
 * and all-remote flags. Only unchanged and updated prescriptions become rows, and each row is
 * given this view model. UpdateDifferencesGrid applies the all-checked flags, and
 * OnSelectionChanged sends the selected rows to the composite view model when one is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Compare;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewportManager;
using PatientSyncDisPrescriptionsViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientSyncDisPrescriptionsViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Prescription View Model
    /// </summary>
    public class PatientSyncDisPrescriptionsViewModel : PatientSyncBaseViewModel, IPatientSyncDisPrescriptionsViewModel
    {
        #region Constructor + Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public PatientSyncDisPrescriptionsViewModel(Func<IDisDataHandler> disDataHandler,
            Func<ICdmDataHandler> cdmDataHandler, Func<IPatientModuleController> patientModuleController):base(typeof (PatientSyncDisPrescriptionsViewModel).Name)
        {
            // Each Lazy defers its factory until the matching property is first read, and then
            // reuses that instance.
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
            _patientModuleController = new Lazy<IPatientModuleController>(patientModuleController);
            PrescriptionsDifferences = new ObservableConcurrentCollection<PrescriptionsDifferenceItemViewModel>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Prescription differences item source
        /// </summary>
        public ObservableConcurrentCollection<PrescriptionsDifferenceItemViewModel> PrescriptionsDifferences { get; private set; }
        /// <summary>
        /// composite viewport view type
        /// </summary>
        public override ViewportViews ViewportViewType
        {
            get
            {
                return ViewportViews.PatientSyncDisPrescriptions;
            }
        }

        /// <summary>
        /// Keeps the profile argument exactly as it was passed, so it is null when the build used
        /// the fetched profile.
        /// </summary>
        protected DisProfileDataContract DISProfile;

        private readonly Lazy<IDisDataHandler> _disDataHandler;
        private IDisDataHandler DisDataHandler { get { return _disDataHandler.Value; } }
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;
        private ICdmDataHandler CdmDataHandler { get { return _cdmDataHandler.Value; } }

        private readonly Lazy<IPatientModuleController> _patientModuleController;
        private IPatientModuleController PatientModuleController { get { return _patientModuleController.Value; } }

      

        #endregion
        #region Functions

        /// <summary>
        /// Get the selected Prescriptions Differences
        /// </summary>
        /// <returns>list component</returns>
        public List<IDifferenceItemViewModel<PrescriptionServiceSummaryDataContract>> GetSelectedPrescriptionsDifferences()
        {
            // Rows with Selection None are excluded. Each call returns a new list, typed as the
            // row interface.
            return PrescriptionsDifferences.Where(p => p.Selection != CompareSelectionChoice.None).ToList<IDifferenceItemViewModel<PrescriptionServiceSummaryDataContract>>();
        }

        /// <summary>
        /// Build the items source for the Differences Display
        /// </summary>
        /// <param name="disProfile">for RMS</param>
        public override void RefreshDisplayedList(DisProfileDataContract disProfile)
        {
            // The rebuild, the notifications and the reset of the flags all run together through
            // Dispatcher.LaunchInUiThread.
            Dispatcher.LaunchInUiThread(() =>
                                            {
                                                // refresh the items source
                                                BuildPrescriptionDifferencesCollection(disProfile);
                                                // force refresh UI
                                                RaisePropertyChanged(() => PrescriptionsDifferences);
                                                RaisePropertyChanged(() => DisplayModeVisibilityLocal);
                                                RaisePropertyChanged(() => DisplayModeVisibilityRemote);

                                                // reset all checked
                                                LocalAllChecked = false;
                                                RaisePropertyChanged(() => LocalAllChecked);
                                                RemoteAllChecked = false;
                                                RaisePropertyChanged(() => RemoteAllChecked);
                                            });
        }

        /// <summary>
        /// Get the Prescriptions
        /// </summary>
        /// <param name="disRemoteProfile">for RMS</param>
        internal void BuildPrescriptionDifferencesCollection(DisProfileDataContract disRemoteProfile)
        {
            // Assigned before the fallback, so only the caller's profile is recorded.
            DISProfile = disRemoteProfile;
            // Cleared before any early return, so old rows never remain when no profile is
            // available.
            PrescriptionsDifferences.Clear();
            HeaderText = PatientSyncDisPrescriptionsViewModelResources.HeaderText;

            // The stored profile is needed only when no remote profile is passed in; without
            // either, nothing is built.
            DisProfileDataContract disProfile = DisDataHandler.GetPatientProfile(CurrentPatient, 0);

            // The build stops only when neither the stored profile nor the passed one exists.
            if (disProfile == null && disRemoteProfile == null)
            {
                return;
            }

            // A passed profile takes precedence. The stored profile is still fetched first, even
            // when it goes unused.
            disRemoteProfile = disRemoteProfile ?? disProfile;

            // Local summaries are looked up by the patient's UniqueId and copied into a list.
            List<PrescriptionServiceSummaryDataContract> localLastSuccessList = PatientModuleController.GetLastPrescriptionServiceSummaryList(CurrentPatient.UniqueId).ToList();
            // Not null here, because disRemoteProfile was checked above.
            List<PrescriptionServiceSummaryDataContract> summaryPrescriptions = BuildSummaryPrescriptions(disRemoteProfile);

            // The third argument is true when DisplayAllInformation is set or the view is
            // display-only.
            var comparison = DisCompareUtil.ComparePrescriptionStatus(localLastSuccessList, summaryPrescriptions, DisplayAllInformation || (DisplayMode == DifferenceDisplayMode.DisplayOnly));

            foreach (var diff in comparison)
            {
                // Only None and Update differences produce rows. Any other difference type is
                // dropped. Unlike the clinical rows, DataBefore is passed first and DataAfter
                // second, and this view model is handed to each row instead of a SelectionChange
                // subscription.
                switch (diff.Type)
                {
                    case DifferenceType.None:
                        // Unchanged prescriptions always use DisplayOnly mode.
                        var itemSame = new PrescriptionsDifferenceItemViewModel(diff.DataBefore, diff.DataAfter, DifferenceDisplayMode.DisplayOnly, CdmDataHandler, this);
                        PrescriptionsDifferences.Add(itemSame);
                        break;
                    case DifferenceType.Update:
                        var itemModified = new PrescriptionsDifferenceItemViewModel(diff.DataBefore, diff.DataAfter, DisplayMode, CdmDataHandler, this);
                        PrescriptionsDifferences.Add(itemModified);
                        break;
                }
            }
        }

        /// <summary>
        /// Build Summary Prescription list
        /// </summary>
        protected virtual List<PrescriptionServiceSummaryDataContract> BuildSummaryPrescriptions(DisProfileDataContract disProfile)
        {
            // A null profile returns null, not an empty list.
            if (disProfile == null)
            {
                return null;
            }
            var summaryPrescriptions = new List<PrescriptionServiceSummaryDataContract>();
            // The lists are joined in the order Rx, device, unfilled. Any summary that is null or
            // empty is skipped.
            if (disProfile.RxSummary != null && disProfile.RxSummary.Any())
            {
                summaryPrescriptions.AddRange(disProfile.RxSummary);
            }

            if (disProfile.DeviceSummary != null && disProfile.DeviceSummary.Any())
            {
                summaryPrescriptions.AddRange(disProfile.DeviceSummary);
            }

            if (disProfile.RxSummaryUnfilled != null && disProfile.RxSummaryUnfilled.Any())
            {
                summaryPrescriptions.AddRange(disProfile.RxSummaryUnfilled);
            }

            return summaryPrescriptions;
        }

        /// <summary>
        /// Update the differences grid, when either all right or all left is checked
        /// </summary>
        protected override void UpdateDifferencesGrid()
        {
            // The same rules as in the clinical view model apply, except that the local check
            // reads IsLocalCheckVisible. Local wins when both flags are set, and CheckedLocked is
            // true when either flag is set.
            foreach (var item in PrescriptionsDifferences)
            {
                item.CheckedLocked = LocalAllChecked || RemoteAllChecked;
                if (LocalAllChecked && item.Source != null && item.IsLocalCheckVisible == true)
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
            RaisePropertyChanged(() => IsIndividualDifferenceEnabled);
        }

        /// <summary>
        /// handle SelectionDirty change
        /// </summary>
        public void OnSelectionChanged()
        {
            // When no composite view model is attached, the selection is not forwarded.
            if (PatientSyncCompositeViewModel != null)
            {
                PatientSyncCompositeViewModel.OnPrescriptionsDifferences(GetSelectedPrescriptionsDifferences());
            }
        }
        #endregion
    }
}
