/*
 * Builds the list that compares the current patient's professional services with a DIS profile,
 * with one row for each difference, and reports the user's picks upward. RefreshDisplayedList runs
 * on the UI thread. It rebuilds the rows through BuildProfessionalServicesDifferencesCollection,
 * raises change notifications, and clears the "all local" check. Each row's SelectionChange event
 * runs OnSelectionChange, which passes every row whose selection isn't None to the composite view
 * model. UpdateDifferencesGrid applies the "all local" check to every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
  public class PatientSyncDisProfessionalServicesViewModel : PatientSyncBaseViewModel, IPatientSyncDisProfessionalServicesViewModel
  {
    #region FIELDS
    protected DisProfileDataContract DISProfile;

    /// <summary>
    /// Lazy means the injected factory runs only on the first use of DisDataHandler, which happens
    /// only when the rebuild gets no profile.
    /// </summary>
    private readonly Lazy<IDisDataHandler> _disDataHandler;
    private IDisDataHandler DisDataHandler
    {
      get { return _disDataHandler.Value; }
    }
    #endregion

    #region Constructor
    public PatientSyncDisProfessionalServicesViewModel(Func<IDisDataHandler> disDataHandler)
      : base("PatientSyncDisProfessionalServicesViewModel")
    {
      _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);

      ProfessionalServicesDifferences = new ObservableConcurrentCollection<ProfessionalServiceDifferenceItemViewModel>();
    }
    #endregion

    #region Properties
    public ObservableConcurrentCollection<ProfessionalServiceDifferenceItemViewModel> ProfessionalServicesDifferences { get; private set; }
    public override ViewportManager.ViewportViews ViewportViewType
    {
      get { return ViewportManager.ViewportViews.PatientSyncDisProfessionalServices; }
    }
    #endregion

    #region Methods
    #region public
    public List<IDifferenceItemViewModel<Pharmacy.DataContract.Patient.PatientProfessionalServiceDataContract>> GetSelectedProfessionalServiceDifferences()
    {
      // Builds a new list on each call, holding rows whose Selection is Local or any other value
      // except None.
      return ProfessionalServicesDifferences.Where(mc => (mc.Selection != CompareSelectionChoice.None)).Cast<IDifferenceItemViewModel<Pharmacy.DataContract.Patient.PatientProfessionalServiceDataContract>>().ToList();
    }
    #endregion

    #region internal
    public override void RefreshDisplayedList(DisProfileDataContract disProfile)
    {
      // Builds the rows before raising notifications. LocalAllChecked is then reset, so an earlier
      // "select all" does not carry over to the new rows.
      Dispatcher.LaunchInUiThread(() =>
      {
        BuildProfessionalServicesDifferencesCollection(disProfile);

        RaisePropertyChanged(() => ProfessionalServicesDifferences);

        RaisePropertyChanged(() => DisplayModeVisibilityLocal);
        RaisePropertyChanged(() => DisplayModeVisibilityRemote);

        LocalAllChecked = false;
        RaisePropertyChanged(() => LocalAllChecked);
      });
    }

    protected override void UpdateDifferencesGrid()
    {
      // A row becomes Local only when the box is checked, the row has a Source, and its local
      // checkbox is visible. Every other row is reset to None, so unchecking clears all
      // selections.
      foreach (var item in ProfessionalServicesDifferences)
        if (LocalAllChecked && item.Source != null && item.LocalCheckVisibility)
        {
          item.Selection = CompareSelectionChoice.Local;
        }
        else
        {
          item.Selection = CompareSelectionChoice.None;
        }
      RaisePropertyChanged(() => IsIndividualDifferenceEnabled);
    }
    #endregion

    private void BuildProfessionalServicesDifferencesCollection(DisProfileDataContract disProfile)
    {
      // Keeps the argument as passed, so it stays null when the profile is fetched below.
      DISProfile = disProfile;
      // Only a profile supplied by the caller can lead to the placeholder row; a fetched profile
      // never does.
      var showAdditionalEmptyRow = disProfile != null;
      ProfessionalServicesDifferences.Clear();

      if (disProfile == null)
      {
        // When that fetch also returns null, the list is left empty.
        disProfile = DisDataHandler.GetPatientProfile(CurrentPatient, 0);
      }

      if (disProfile == null)
        return;

      IsMaskedDataIncluded = disProfile.IsMaskedDataIncluded;

      // Unchanged services are included only when DisplayAllInformation is set or the view is in
      // display-only mode.
      var patientProfessionalServicesDifferences = DisCompareUtil.CompareProfessionalServices(CurrentPatient, disProfile, DisplayAllInformation || DisplayMode == DifferenceDisplayMode.DisplayOnly);

      foreach (var difference in patientProfessionalServicesDifferences)
        switch (difference.Type)
        {
          // Added items carry only the new data, updates carry both sides, and deletions carry
          // only the old data.
          case Infrastructure.Common.Compare.DifferenceType.Add:
            var pvmi = new ProfessionalServiceDifferenceItemViewModel(difference.DataAfter, null, this.DisplayMode, false);
            pvmi.SelectionChange += OnSelectionChange;
            ProfessionalServicesDifferences.Add(pvmi);
            break;

          case Infrastructure.Common.Compare.DifferenceType.Update:
            var pvmu = new ProfessionalServiceDifferenceItemViewModel(difference.DataAfter, difference.DataBefore, this.DisplayMode, false);
            pvmu.SelectionChange += OnSelectionChange;
            ProfessionalServicesDifferences.Add(pvmu);
            break;

          case Infrastructure.Common.Compare.DifferenceType.Delete:
            var pvmd = new ProfessionalServiceDifferenceItemViewModel(null, difference.DataBefore, this.DisplayMode, false);
            pvmd.SelectionChange += OnSelectionChange;
            ProfessionalServicesDifferences.Add(pvmd);
            break;

          case Infrastructure.Common.Compare.DifferenceType.None:
            // Unchanged rows always use DisplayOnly, whatever mode the view is in.
            var pvm = new ProfessionalServiceDifferenceItemViewModel(difference.DataAfter, difference.DataBefore , DifferenceDisplayMode.DisplayOnly, false);
            pvm.SelectionChange += OnSelectionChange;
            ProfessionalServicesDifferences.Add(pvm);
            break;
        }

      // For example, when a profile is passed in but the comparison returns nothing, one empty row
      // is added with its last flag set to true.
      if (showAdditionalEmptyRow && !ProfessionalServicesDifferences.Any())
      {
        ProfessionalServicesDifferences.Add(new ProfessionalServiceDifferenceItemViewModel(null, null, this.DisplayMode, true));
      }
    }

    #endregion

    public override string HeaderText
    {
      get { return Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientSyncDisProfessionalServicesViewModel.HeaderText; }
    }

    private void OnSelectionChange()
    {//inform the PatientSyncCompositeViewModel about this viewModel's update           
      // When no composite is set, selection changes are not sent anywhere; when one is set, it
      // gets the whole current selection, not just the row that changed.
      if (PatientSyncCompositeViewModel != null)
        PatientSyncCompositeViewModel.OnProfessionalServiceDifferences(this.GetSelectedProfessionalServiceDifferences());
    }
  }
}
