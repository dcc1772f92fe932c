/*
 * Builds and maintains the list of vaccination differences between the current patient and a DIS
 * patient profile for a sync screen. RefreshDisplayedList switches to the UI thread, rebuilds the
 * collection from the results of DisCompareUtil, and then clears both "all checked" flags.
 * UpdateDifferencesGrid turns those flags into a selection on every item. OnSelectionChanged
 * passes the items whose selection is not None to the composite view model, when one is set.
 */
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Compare;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	public class PatientSyncDisVaccinationViewModel : PatientSyncBaseViewModel, IPatientSyncDisVaccinationViewModel
	{
		/// <summary>
		/// The factory is invoked only on the first read of DisDataHandler, and in this class that
		/// read happens only when a null profile is passed in.
		/// </summary>
		private readonly Lazy<IDisDataHandler> _disDataHandler;
		
		private IDisDataHandler DisDataHandler
		{
			get { return _disDataHandler.Value; }
		}

		public override ViewportViews ViewportViewType
		{
			get { return ViewportViews.PatientSyncDisVaccination; }
		}

		public ObservableConcurrentCollection<VaccinationDifferenceItemViewModel> VaccinationDifferences { get; private set; }

		public PatientSyncDisVaccinationViewModel(Func<IDisDataHandler> disDataHandler): base(typeof(PatientSyncDisVaccinationViewModel).Name)
		{
			_disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
			VaccinationDifferences = new ObservableConcurrentCollection<VaccinationDifferenceItemViewModel>();
		}

		public List<IDifferenceItemViewModel<VaccinationDataContract>> GetSelectedVaccinationDifferences()
		{
			// Items with a None selection are dropped and the rest are cast to the interface type,
			// giving a new list on each call.
			return VaccinationDifferences.Where(cp => cp.Selection != CompareSelectionChoice.None).Cast<IDifferenceItemViewModel<VaccinationDataContract>>().ToList();
		}

		private void BuildVaccinationDifferencesCollection(DisProfileDataContract disProfile)
		{
			// Clearing comes before the null checks, so a missing profile leaves the list empty
			// instead of showing rows from a previous build.
			VaccinationDifferences.Clear();
			if (disProfile == null)
			{
				// With no profile supplied, the handler fetches one for CurrentPatient; if that
				// also yields null, the method returns with the empty collection.
				disProfile = DisDataHandler.GetPatientProfile(CurrentPatient);
			}
			if (disProfile == null)
			{
				return;
			}
		
				IsMaskedDataIncluded = disProfile.IsMaskedDataIncluded;

			// The flag is true when DisplayAllInformation is set or the mode is DisplayOnly; how
			// it shapes the result is decided inside DisCompareUtil.
			var vaccinationDifferences = DisCompareUtil.CompareVaccinations(CurrentPatient, disProfile, DisplayAllInformation || DisplayMode == DifferenceDisplayMode.DisplayOnly);
			
			foreach (var compareDifference in vaccinationDifferences)
			{
				switch (compareDifference.Type)
				{
					// Add passes only DataAfter, Delete only DataBefore and Update both, so the
					// null side marks which record is absent.
					case DifferenceType.Add:
						var vaccinationItemAdded = new VaccinationDifferenceItemViewModel(compareDifference.DataAfter, null, DisplayMode,  this,IsMaskedDataIncluded);
						VaccinationDifferences.Add(vaccinationItemAdded);
						break;
					case DifferenceType.Update:
						var vaccinationItemModified = new VaccinationDifferenceItemViewModel(compareDifference.DataAfter, compareDifference.DataBefore, DisplayMode, this,IsMaskedDataIncluded);
						VaccinationDifferences.Add(vaccinationItemModified);
						break;
					case DifferenceType.Delete:
						var vaccinationItemDeleted = new VaccinationDifferenceItemViewModel(null, compareDifference.DataBefore, DisplayMode, this, IsMaskedDataIncluded);
						VaccinationDifferences.Add(vaccinationItemDeleted);
						break;
					case DifferenceType.None:
						// Unchanged entries always use DifferenceDisplayMode.DisplayOnly rather
						// than the screen's DisplayMode, so a matching entry shows both sides
						// whatever mode is chosen.
						var vaccinationItemNoDifference = new VaccinationDifferenceItemViewModel(compareDifference.DataAfter, compareDifference.DataBefore, DifferenceDisplayMode.DisplayOnly, this, IsMaskedDataIncluded);
						VaccinationDifferences.Add(vaccinationItemNoDifference);
						break;
				}
			}
		}

		public override void RefreshDisplayedList(DisProfileDataContract disProfile)
		{
			this.Dispatcher.LaunchInUiThread(() =>
				{
					this.BuildVaccinationDifferencesCollection(disProfile);

					this.RaisePropertyChanged(() => VaccinationDifferences);
					this.RaisePropertyChanged(() => DisplayModeVisibilityLocal);
					this.RaisePropertyChanged(() => DisplayModeVisibilityRemote);
					// Both bulk flags are reset after the rebuild, so newly built rows start
					// without any bulk selection.
					this.LocalAllChecked = false;
					this.RaisePropertyChanged(() => LocalAllChecked);
					RemoteAllChecked = false;
					RaisePropertyChanged(() => RemoteAllChecked);
				});
		}

		protected override void UpdateDifferencesGrid()
		{
			foreach (var vaccinationDifferenceItemViewModel in VaccinationDifferences)
			{
				// While either bulk flag is set, every item is locked. Local wins over Remote:
				// with both flags set, an item with a null Source but a Destination and a visible
				// remote checkbox gets Remote.
				vaccinationDifferenceItemViewModel.CheckedLocked = LocalAllChecked || RemoteAllChecked;
				if (LocalAllChecked && vaccinationDifferenceItemViewModel.Source != null && vaccinationDifferenceItemViewModel.LocalCheckVisibility)
				{
					vaccinationDifferenceItemViewModel.Selection = CompareSelectionChoice.Local;
				}
				else if (RemoteAllChecked && vaccinationDifferenceItemViewModel.Destination != null && vaccinationDifferenceItemViewModel.RemoteCheckVisibility)
				{
					vaccinationDifferenceItemViewModel.Selection = CompareSelectionChoice.Remote;
				}
				else
				{
					vaccinationDifferenceItemViewModel.Selection = CompareSelectionChoice.None;
				}
			}
			// Raised because changing the locks can change whether individual choices are allowed.
			RaisePropertyChanged(() => IsIndividualDifferenceEnabled);
		}

		public override string HeaderText
		{
			get { return Resources.PatientSyncDisVaccinationViewModel.HeaderText; }
		}

		public void OnSelectionChanged()
		{
			// Without a composite view model, selection changes are not passed on.
			if (PatientSyncCompositeViewModel != null)
			{
				PatientSyncCompositeViewModel.OnVaccinationDifferences(GetSelectedVaccinationDifferences());
			}
		}
	}
}
