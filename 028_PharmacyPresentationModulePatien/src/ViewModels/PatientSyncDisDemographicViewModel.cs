/*
 * Builds and holds the rows that compare the current patient with a DIS profile, and passes the
 * user's choices to the composite sync view model. RefreshDisplayedList rebuilds the rows on the
 * UI thread: it fetches a profile when none is given, compares it with CurrentPatient, and creates
 * one item view model per compared field, each holding a reference back to this object. When a
 * row's selection changes, OnSelectionChanged sends the composite the current list of selected
 * PatientCompare objects, and UpdateDifferencesGrid applies the "all local" or "all remote" choice
 * to every differing row before sending that list again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [System.ComponentModel.TypeConverter(typeof(ViewModelConverter<PatientSyncDisDemographicViewModel, IPatientSyncDisDemographicViewModel>))]
    public class PatientSyncDisDemographicViewModel : PatientSyncBaseViewModel, IPatientSyncDisDemographicViewModel
    {
        /// <summary>
        /// Holds the profile exactly as it was passed in; it is assigned before any fetch, so it
        /// stays null when the profile came from the data handler.
        /// </summary>
        protected DisProfileDataContract DISProfile;
        /// <summary>
        /// The handler is created only on first use, which happens only when a refresh is requested
        /// without a profile.
        /// </summary>
        private readonly System.Lazy<IDisDataHandler> _disDataHandler;
        private IDisDataHandler DisDataHandler{ get { return _disDataHandler.Value; } }
        public override ViewportViews ViewportViewType { get { return ViewportViews.PatientSyncDisDemographic; } }

        private readonly ObservableConcurrentCollection<IPatientDetailDifferenceItemViewModel> _differencesList =
            new ObservableConcurrentCollection<IPatientDetailDifferenceItemViewModel>();

        public PatientSyncDisDemographicViewModel(Func<IDisDataHandler> disDataHandler) : base(typeof(PatientSyncDisDemographicViewModel).Name)
        {
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
        }

        public ObservableConcurrentCollection<IPatientDetailDifferenceItemViewModel> DifferencesList
        {
            get { return _differencesList; }
        }
        /// <summary>
        /// Returns the rows' own PatientCompare objects whose selection is Local or Remote, so
        /// later changes to a row show up in the returned items.
        /// </summary>
        public List<PatientCompare> GetSelectedDifferences()
        {
            return _differencesList.Where(pd => pd.InformationToDisplay.Selection != CompareSelectionChoice.None)
                .Select(pd => pd.InformationToDisplay).ToList();
        }

        public override void RefreshDisplayedList(DisProfileDataContract disProfile)
        {
            // The whole rebuild runs through the dispatcher because it clears and fills a
            // collection bound to the view.
            Dispatcher.LaunchInUiThread(() =>
            {
                GetInformationToDisplay(disProfile);

                RaisePropertyChanged(() => DifferencesList);
                RaisePropertyChanged(() => DisplayModeVisibilityLocal);
                RaisePropertyChanged(() => DisplayModeVisibilityRemote);

                // A rebuilt list starts with both bulk checkboxes cleared, and the properties are
                // set directly rather than through the rows.
                LocalAllChecked = false;
                RaisePropertyChanged(() => LocalAllChecked);
                RemoteAllChecked = false;
                RaisePropertyChanged(() => RemoteAllChecked); 
            }, DispatcherPriority.Normal);
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => DifferencesList);
        }

        protected override void UpdateDifferencesGrid()
        {
            // Only rows that differ are changed; identical rows keep their selection.
            // LocalAllChecked wins when both flags are set.
            foreach (IPatientDetailDifferenceItemViewModel differenceItemViewModel in _differencesList.Where(differenceItemViewModel => differenceItemViewModel.InformationToDisplay.IsDifferent))
            {
                if (LocalAllChecked)
                {
                    // Each changed row calls OnSelectionChanged through its setter, so the
                    // composite can be notified once per changed row and again below.
                    differenceItemViewModel.Selection = CompareSelectionChoice.Local;
                }
                else if (RemoteAllChecked)
                {
                    differenceItemViewModel.Selection = CompareSelectionChoice.Remote;
                }
                else
                {
                    differenceItemViewModel.Selection = CompareSelectionChoice.None;
                }
            }
            
            RaisePropertyChanged(() => IsIndividualDifferenceEnabled);

            if (PatientSyncCompositeViewModel != null)
            {
                PatientSyncCompositeViewModel.OnPatientDifference(GetSelectedDifferences());
            }
        }

        private void GetInformationToDisplay(DisProfileDataContract disProfile)
        {
            DISProfile = disProfile;
            if (disProfile == null)
            {
                disProfile = DisDataHandler.GetPatientProfile(CurrentPatient);
            }
            
            // The list is emptied first, so with no profile no rows of an earlier patient stay.
            _differencesList.Clear();

            if (disProfile == null) return;

            // A profile for a different patient is ignored, leaving the list empty; when
            // CurrentPatient is null, this check is skipped.
            if (CurrentPatient != null && CurrentPatient.UniqueId != disProfile.UniqueId) return;

            var comparisonList = PatientComparator.Compare(CurrentPatient, disProfile, ViewModelFactory.ApplicationContext);
            // In Synchronize mode, only differing fields are listed unless DisplayAllInformation
            // is set; in any other mode, every compared field is listed.
            if (DisplayMode == DifferenceDisplayMode.Synchronize && !DisplayAllInformation)
            {
                comparisonList = comparisonList.Where(pd => pd.IsDifferent).ToList();
            }

            foreach (var patientDetailDifferenceItemViewModel in comparisonList)
            {
                // Each field gets a new row from the factory, and a factory that yields nothing is
                // skipped, so that field is left out.
                var differencesViewModel = GetViewModelFactory<IPatientDetailDifferenceItemViewModel>();
                if (differencesViewModel == null || differencesViewModel.Value == null) continue;

                // The back reference is set before the data, so selection changes made after
                // loading reach this list.
                differencesViewModel.Value.PatientSyncDisDemographicViewModel = this;
                differencesViewModel.Value.SetPatientDetailDifferenceItemData(patientDetailDifferenceItemViewModel);
                _differencesList.Add(differencesViewModel.Value);
            }
        }

        public void OnSelectionChanged()
        {
            if (PatientSyncCompositeViewModel != null)
            {
                PatientSyncCompositeViewModel.OnPatientDifference(GetSelectedDifferences());
            }
        }

        public override String HeaderText
        {
            get { return Resources.PatientSyncDisDemographicViewModel.HeaderText; }
        }
    }
}
