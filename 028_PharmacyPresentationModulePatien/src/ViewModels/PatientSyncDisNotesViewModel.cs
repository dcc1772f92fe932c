#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewportManager;
using Resources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientSyncDisNotesViewModel;
using Infrastructure.Common.Compare;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Validation;

#endregion

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	/// <summary>
	/// Patient View who shows the Notes compare data
	/// Model : NOTE
	/// </summary>
	public class PatientSyncDisNotesViewModel : PatientSyncBaseViewModel, IPatientSyncDisNotesViewModel
	{
        /// <summary>
        /// Profile passed to the last refresh, kept as given, so it stays null when that refresh
        /// was called with null and the profile was fetched from the handler instead.
        /// </summary>
        protected DisProfileDataContract DISProfile;
        #region Constructor



        public PatientSyncDisNotesViewModel(Func<IDisDataHandler> disDataHandler)
            : base(typeof(PatientSyncDisNotesViewModel).Name)
        {
            // The handler factory is only invoked on first use of DisDataHandler, which happens
            // only when a refresh arrives without a profile.
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
            NotesDifferences = new ObservableConcurrentCollection<NoteDifferenceItemViewModel>();
        }
        #endregion
        #region Properties
        private readonly Lazy<IDisDataHandler> _disDataHandler;
        private IDisDataHandler DisDataHandler
        {
            get { return _disDataHandler.Value; }
        }
        /// <summary>
        /// Get the type of view this is
        /// For this specific view this enum will be translated in code to analyse correct search analysis
        /// </summary>
        public override ViewportViews ViewportViewType
        {
            get { return ViewportViews.PatientSyncDisNotes; }
        }

        /// <summary>
        /// Difference collection
        /// </summary>
        public ObservableConcurrentCollection<NoteDifferenceItemViewModel> NotesDifferences { get; private set; }

        #endregion

        #region Methods
        /// <summary>
        /// Return the list of difference selected for note
        /// </summary>
        /// <returns></returns>
        public List<NoteDifferenceItemViewModel> GetSelectedNoteDifferences()
        {
            // Rows left as None are not part of the selection; any other choice, Local or
            // otherwise, counts as selected.
            return NotesDifferences.Where(mc => mc.Selection != CompareSelectionChoice.None).ToList();
        }

        /// <summary>
        /// Refresh the list of Notes that will be displayed in grid to select Diff to compare.
        /// </summary>
        /// <param name="disProfile">History Note Collection of the corresponding Profile number</param>
        public override void RefreshDisplayedList(DisProfileDataContract disProfile)
        {
            // Building the rows and raising change notifications touch bound collections and
            // properties, so the whole refresh is marshalled onto the UI thread.
            Dispatcher.LaunchInUiThread(() =>
            {
                //Note Information
                BuildNotesDifferencesCollection(disProfile);
                RaisePropertyChanged(() => NotesDifferences);

                //Display the Local Mode checkbox
                RaisePropertyChanged(() => DisplayModeVisibilityLocal);

                //Display the Remote Mode checkbox
                RaisePropertyChanged(() => DisplayModeVisibilityRemote);

                // A new difference list always starts with the check-all box cleared, so earlier
                // check-all state never carries over to new rows.
                LocalAllChecked = false;
                RaisePropertyChanged(() => LocalAllChecked);
            }, DispatcherPriority.Normal);
        }
        
        /// <summary>
        /// Update the line in grid once the Check all options has been set
        /// </summary>
        protected override void UpdateDifferencesGrid()
        {
             // Every row is reassigned, so unchecking check-all also resets rows the user had set
             // individually back to None.
             foreach (NoteDifferenceItemViewModel note in NotesDifferences)
            {
                //Check all the rows which can be selected (i.e local data exists)
                if (LocalAllChecked && note.Source != null && note.LocalCheckVisibility)
                {
                    note.Selection = CompareSelectionChoice.Local;
                }
                //Set to none the rows that cannot be selected
                else
                {
                    note.Selection = CompareSelectionChoice.None;
                }
            }
			
			// Individual Note Difference Check boxes have to be enabled when the Apply button gets enabled.
            // Individual Note Difference Combo box should be enabled only if the corresponding check box is enabled
            RaisePropertyChanged(() => IsIndividualDifferenceEnabled);
		}
  

        /// <summary>
        /// It will build the collection of is diff that has to be displayed in differences grid
        /// First compare the current timestamp with last synchronization timestamp
        /// Then Compare in detail each items to check the diff
        /// </summary>
        /// <param name="disProfile">last sync and remote data set</param>
        private void BuildNotesDifferencesCollection(DisProfileDataContract disProfile)
        {
            // For Change Detection : Skipping persisting the DisProfile in case of closed user session
            // DISProfile data will be updated in the next revisit to the Sync screen
            DISProfile = disProfile;
            // Recorded before the fallback below reassigns disProfile: it tells whether the caller
            // supplied a profile, which decides whether an empty result still gets a placeholder
            // row.
            bool isWithNote = disProfile != null;

            // Cleared before any early return, so a missing profile or missing notes leaves an
            // empty grid rather than stale rows.
            NotesDifferences.Clear();

            if (disProfile == null)
            {
                disProfile = DisDataHandler.GetPatientProfile(CurrentPatient);
            }

            if (disProfile == null || disProfile.Notes == null)
            {
                return;
            }

            // The local side is an empty list, so every remote note is compared against nothing.
            // Remote notes are shown when all information is requested or the display mode is
            // Remote, and only notes with an empty DisUndoMessageId pass the filter.
            List<CompareDifference<NoteDetailDataContract>> noteDifferences =
                DisCompareUtil.CompareNotes(new List<NoteDetailDataContract>(),
                    disProfile.Notes.NoteDetails,
                    DisplayAllInformation ||
                    DisplayMode == DifferenceDisplayMode.DisplayOnly, nd => string.IsNullOrEmpty(nd.DisUndoMessageId));

            foreach (CompareDifference<NoteDetailDataContract> diff in noteDifferences)
            {
                switch (diff.Type)
                {
                    case DifferenceType.Add: // New 
                        // Added rows carry remote data only, with no local source.
                        NoteDifferenceItemViewModel noteDifferenceNew = new NoteDifferenceItemViewModel(diff.DataAfter, null, DisplayMode, false);
                        NotesDifferences.Add(noteDifferenceNew);
                        break;
                    case DifferenceType.Update: // Modified 
                        NoteDifferenceItemViewModel noteDifferenceMod = new NoteDifferenceItemViewModel(diff.DataAfter, diff.DataBefore, DisplayMode, false);
                        NotesDifferences.Add(noteDifferenceMod);
                        break;
                    case DifferenceType.Delete: // Removed 
                        // Removed rows carry local data only, with no remote value.
                        NoteDifferenceItemViewModel noteDifferenceOld = new NoteDifferenceItemViewModel(null, diff.DataBefore, DisplayMode, false);
                        NotesDifferences.Add(noteDifferenceOld);
                        break;
                    case DifferenceType.None: // Same 
                        // Unchanged rows are always built in Remote mode, whatever the current
                        // display mode.
                        NoteDifferenceItemViewModel noteDifference = new NoteDifferenceItemViewModel(diff.DataAfter, diff.DataBefore, DifferenceDisplayMode.DisplayOnly, false);
                        NotesDifferences.Add(noteDifference);
                        break;
                }
            }
            // When a profile was supplied but produced no differences, one row with null data and
            // the final flag set is added, so the grid shows a row instead of staying empty.
            if (isWithNote && !NotesDifferences.Any())
            {
                NotesDifferences.Add(new NoteDifferenceItemViewModel(null, null, DisplayMode, true));
            }
        }
        #endregion

        /// <summary>
        /// Header Text.
        /// </summary>
        public override string HeaderText
        {
            get
            {
                return Resources.PatientSyncDisNotesViewModel.HeaderText;
            }
        }
	}
}
