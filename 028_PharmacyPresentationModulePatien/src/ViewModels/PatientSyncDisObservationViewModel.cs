/*
 * Shows the observation differences between the local patient and a DIS profile as selectable
 * rows. RefreshDisplayedList rebuilds the rows on the UI thread from
 * DisCompareUtil.CompareObservations. It fetches the profile from the DIS handler when none is
 * supplied. UpdateDifferencesGrid applies the master LocalAllChecked box to every row.
 * OnSelectionChanged sends the currently selected rows to the composite sync view model.
 */
using Infrastructure.Common.Compare;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using Pharmacy.DataContract.DIS;
    using Pharmacy.DataContract.Patient;
    public class PatientSyncDisObservationViewModel : PatientSyncBaseViewModel, IPatientSyncDisObservationViewModel
    {
        /// <summary>
        /// The handler factory runs only on first use of DisDataHandler, and later uses reuse that
        /// instance.
        /// </summary>
        private readonly Lazy<IDisDataHandler> _disDataHandler; 	
        private IDisDataHandler DisDataHandler { get { return _disDataHandler.Value; } }

        public override ViewportViews ViewportViewType
        {
            get { return ViewportViews.PatientSyncDisObservation; }
        }

        public ObservableConcurrentCollection<ObservationDifferenceItemViewModel> ObservationDifferences { get; private set; }

        public PatientSyncDisObservationViewModel(Func<IDisDataHandler> disDataHandler)
            : base(typeof(PatientSyncDisObservationViewModel).Name)
        {
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
            ObservationDifferences = new ObservableConcurrentCollection<ObservationDifferenceItemViewModel>();
        }

        public List<IDifferenceItemViewModel<ObservationDataContract>> GetSelectedObservationDifferences()
        {
            // A row counts as selected when its choice differs from None, which is the value
            // UpdateDifferencesGrid writes for unchecked rows.
            return ObservationDifferences.Where(cp => cp.Selection != CompareSelectionChoice.None).Cast<IDifferenceItemViewModel<ObservationDataContract>>().ToList();
        }


        /// <summary>
        /// The rows are cleared first, so when no profile can be obtained the grid is left empty
        /// rather than stale.
        /// </summary>
        private void BuildObservationDifferencesCollection(DisProfileDataContract disProfile)
        {
            ((System.Collections.ObjectModel.Collection<ObservationDifferenceItemViewModel>)ObservationDifferences).Clear();

            if (disProfile == null)
            {
                disProfile = DisDataHandler.GetPatientProfile(CurrentPatient, 0);
            }

            if (disProfile == null)
            {
                return;
            }

            // The masked-data flag is copied from whichever profile was used, passed in or
            // fetched.
            IsMaskedDataIncluded = disProfile.IsMaskedDataIncluded;

            // The last argument asks for all observations, not only differences, when everything
            // is displayed or the mode is display-only.
            List<CompareDifference<ObservationDataContract>> observationDifferences = DataContract.DIS.DisCompareUtil.CompareObservations(CurrentPatient, disProfile, DisplayAllInformation || DisplayMode == DifferenceDisplayMode.DisplayOnly);

            foreach (CompareDifference<ObservationDataContract> difference in observationDifferences)
            {
                switch (difference.Type)
                {
                    // An added item has only the new data. A deleted one has only the old data. An
                    // update keeps both.
                    case DifferenceType.Add:
                        var observationAdd = new ObservationDifferenceItemViewModel(difference.DataAfter, null, DisplayMode, this);
                        ObservationDifferences.Add(observationAdd);
                        break;
                    case DifferenceType.Update:
                        var observationChange = new ObservationDifferenceItemViewModel(difference.DataAfter, difference.DataBefore, DisplayMode, this);
                        ObservationDifferences.Add(observationChange);
                        break;
                    case DifferenceType.Delete:
                        var observationDelete = new ObservationDifferenceItemViewModel(null, difference.DataBefore, DisplayMode, this);
                        ObservationDifferences.Add(observationDelete);
                        break;
                    case DifferenceType.None:
                        // Unchanged observations are always shown in DisplayOnly mode, whatever
                        // the current DisplayMode. Difference types not listed in this switch add
                        // no row.
                        var observationNone = new ObservationDifferenceItemViewModel(difference.DataAfter, difference.DataBefore, DifferenceDisplayMode.DisplayOnly, this);
                        ObservationDifferences.Add(observationNone);
                        break;
                }
            }

        }

        public override void RefreshDisplayedList(DisProfileDataContract disProfile)
        {
            // The rebuild and notifications run on the UI thread because the collection and flags
            // are bound to the view.
            Dispatcher.LaunchInUiThread(() =>
                {
                    BuildObservationDifferencesCollection(disProfile);

                    RaisePropertyChanged(() => ObservationDifferences);

                    RaisePropertyChanged(() => DisplayModeVisibilityLocal);
                    RaisePropertyChanged(() => DisplayModeVisibilityRemote); 					
                    // After a rebuild the master checkbox is set back to unchecked and announced,
                    // so it never stays checked for the new rows.
                    LocalAllChecked = false;
                    RaisePropertyChanged(() => LocalAllChecked);
                });
        }

        protected override void UpdateDifferencesGrid()
        {
            foreach (var observationDifference in ObservationDifferences)
            {
                // Only rows that have a source value and a visible local checkbox follow the
                // master checkbox. All other rows are reset to None.
                if (LocalAllChecked && observationDifference.Source != null && observationDifference.LocalCheckVisibility)
                {
                    observationDifference.Selection = CompareSelectionChoice.Local;
                }
                else
                {
                    observationDifference.Selection = CompareSelectionChoice.None;
                }
            }

            // Selections changed here can alter whether individual rows may be edited, so the
            // binding re-reads the flag.
            RaisePropertyChanged(() => IsIndividualDifferenceEnabled);
        }

        public override string HeaderText
        {
            get
            {
                return Resources.PatientSyncDisObservationViewModel.HeaderText;
            }
        }

        /// <summary>
        /// Does nothing when no composite view model is attached. Otherwise it passes the full
        /// current selection, not just the changed row.
        /// </summary>
        public void OnSelectionChanged()
        {
            if (PatientSyncCompositeViewModel != null)
            {
                PatientSyncCompositeViewModel.OnObservationDifferences(GetSelectedObservationDifferences());
            }
        }
    }
}
