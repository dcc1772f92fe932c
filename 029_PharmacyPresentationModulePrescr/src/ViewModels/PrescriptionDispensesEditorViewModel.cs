/*
 * Presents one prescription's dispensing details, taken from a DIS prescription detail response,
 * as bindable text for a view. Load stores the response in Binding, builds one dosage-instruction
 * item view model per instruction, hands the history list to a child history view model and
 * unloads the location-details child, then raises change notifications; Unload clears Binding.
 * Most display properties read either the bound prescription or the first element of the
 * DIS-specific Dispenses array through FirstDispense, and fall back to "-", an empty string or
 * null when a part is absent. In this class the location-details child is loaded only in
 * LoadLocationDetails, after ViewServiceLocationDetailsCommand has stored a facility id in the
 * active workflow context. That command is enabled only while the child is not loaded, and the
 * child's close event unloads it and re-enables the command.
 */
using System;
using System.ComponentModel;
using System.Linq;

using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.DataContract.DIS;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.DIS;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
  [TypeConverter(typeof(ViewModelConverter<PrescriptionDispensesEditorViewModel, IPrescriptionDispensesEditorViewModel>))]
  public class PrescriptionDispensesEditorViewModel : ContainerViewModel<DisPrescriptionDetailResponseDataContract>,
                                                      IPrescriptionDispensesEditorViewModel
  {
    /// <summary>
    /// Lazy child view model; Load reads HistoryDipenses, which builds it on the first load.
    /// </summary>
    private readonly Lazy<IHistoryDipensesViewModel> _historyDipenses;
    /// <summary>
    /// Lazy child view model; the ServiceLocationDetails getter checks whether it has been created,
    /// so that the close subscription is attached only once.
    /// </summary>
    private readonly Lazy<ILocationDetailsViewModel> _serviceLocationDetails;

    public IHistoryDipensesViewModel HistoryDipenses
    {
      get { return _historyDipenses.Value; }
    }

    public ILocationDetailsViewModel ServiceLocationDetails
    {
      get
      {
        // The location details close on their own Close: they are unloaded, so the editor can
        // ask for them again.
        if (!_serviceLocationDetails.IsValueCreated)
        {
          // Checking IsValueCreated before reading Value means the subscription is attached only
          // on the access that creates the child. Later reads find the value already created and
          // skip this block.
          Subscribe<LocationDetailsViewModelEvent.CloseViewEvent>(_serviceLocationDetails.Value, e =>
          {
            // The handler goes back through the property, but the value exists by then, so no
            // second subscription is made.
            ServiceLocationDetails.Unload();
            // Once the child is unloaded, IsLoaded is false again, so CanExecute can return true
            // and the button re-enables.
            ViewServiceLocationDetailsCommand.RaiseCanExecuteChanged();
          });
        }
        return _serviceLocationDetails.Value;
      }
    }

    public DelegateCommand ViewServiceLocationDetailsCommand { get; private set; }


    /// <summary>
    /// Only the lazy factories are fetched here; neither child view model is built until its Value
    /// is first read.
    /// </summary>
    public PrescriptionDispensesEditorViewModel()
      : base(typeof(PrescriptionDispensesEditorViewModel).Name)
    {
      _historyDipenses = GetViewModelFactory<IHistoryDipensesViewModel>();
      _serviceLocationDetails = GetViewModelFactory<ILocationDetailsViewModel>();

      CloseCommand = new DelegateCommand(CloseExecute);
      // The command does not refresh itself, so Load, LoadLocationDetails and the close handler
      // each call RaiseCanExecuteChanged after changing what CanExecute reads.
      ViewServiceLocationDetailsCommand = new DelegateCommand(ViewServiceLocationDetailsCommandExecute, ViewServiceLocationDetailsCommandCanExecute);
    }

    #region Close

    public DelegateCommand CloseCommand { get; set; }

    private void CloseExecute()
    {
      // The event carries this instance; nothing is unloaded here, so clearing the editor is left
      // to whoever handles the event.
      Raise(new PrescriptionDispensesEditorViewModelEvent.CloseViewEvent(this));
    }
    #endregion

    #region ViewServiceLocationDetailsCommand
    /// <summary>
    /// True only when the first dispense has a service location with a non-empty FacilityId and the
    /// details child is not loaded. For example, a FacilityId of "" gives false, and after matching
    /// details are loaded it stays false until the close event unloads them. Reading
    /// ServiceLocationDetails here may create the child and attach its close subscription.
    /// </summary>
    protected bool ViewServiceLocationDetailsCommandCanExecute()
    {
      DisDispenseDataContract dispense = FirstDispense();
      if(dispense == null) return false;
      if(dispense.ServiceLocation == null) return false;
      return ((!string.IsNullOrEmpty(dispense.ServiceLocation.FacilityId)) && (ServiceLocationDetails.IsLoaded == false));
    }
    /// <summary>
    /// Does not load details itself: it posts the facility id into the active workflow context
    /// under a fixed key. The details show only when LoadLocationDetails later receives a response
    /// whose FacilityId matches.
    /// </summary>
    private void ViewServiceLocationDetailsCommandExecute()
    {
      DisDispenseDataContract dispense = FirstDispense();
      if(dispense == null) return;
      if(dispense.ServiceLocation == null) return;

      string facilityId = dispense.ServiceLocation.FacilityId;
      // With no active workflow context or an empty id, nothing is posted and the command has no
      // effect.
      if (ViewModelFactory.ApplicationContext.ActiveWorkflowContext != null && !string.IsNullOrEmpty(facilityId))
      {
        ViewModelFactory.ApplicationContext.ActiveWorkflowContext.SetData("ConsultPrescription.DisShowLocationDetailRequest", facilityId);
      }}
    #endregion

    #region Load/Unload
    /// <summary>
    /// Binding is assigned first because every lambda below and every property getter reads it.
    /// </summary>
    public void Load(DisPrescriptionDetailResponseDataContract parameter)
    {
      Binding = parameter;
      // A missing DIS-specific part or a null History both produce an empty collection, via the
      // zero-length array.
      ObservableConcurrentCollection<DisMedicationPrescriptionHistDataContract> histories = GetValue(
          () => new ObservableConcurrentCollection<DisMedicationPrescriptionHistDataContract>((((Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null) && (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.History != null)) ? Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.History : new DisMedicationPrescriptionHistDataContract[0]))
          );
      ObservableConcurrentCollection<IDisDosageInstructionItemViewModel> dosageInstructions = new ObservableConcurrentCollection<IDisDosageInstructionItemViewModel>();
      // Only a DIS-specific part of type DisPrescriptionSpecificQc contributes dosage
      // instructions; any other type leaves the list empty.
      if ((Binding.Prescription != null) && (Binding.Prescription.PrescriptionSpecific != null) && (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null))
      {
        DisPrescriptionSpecificQc prescriptionSpecificQc = Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific as DisPrescriptionSpecificQc;
        if (prescriptionSpecificQc != null && prescriptionSpecificQc.DosageInstructions != null)
        {
          foreach (DosageInstruction dosageInstruction in prescriptionSpecificQc.DosageInstructions)
          {
            // Each instruction gets its model set and is put in Create display mode before it is
            // added to the list.
            IDisDosageInstructionItemViewModel viewModel = GetViewModelFactory<IDisDosageInstructionItemViewModel>().Value;
            viewModel.SetCurrentModel(dosageInstruction);
            viewModel.DisplayMode = DisplayModeList.Create;
            dosageInstructions.Add(viewModel);
          }
        }
      }
      // The collection is replaced rather than refilled, and the auto-property raises nothing, so
      // views learn of it only through the blanket notification at the end of Load.
      DosageInstructions = dosageInstructions;
      // The history child receives a list copied from the collection built above, not the
      // collection itself.
      HistoryDipenses.Load(histories.ToList());
      // Details shown for a previous prescription are dropped, because the new first dispense may
      // point at another facility and LoadLocationDetails compares against it.
      ServiceLocationDetails.Unload();


      // Events
      ViewServiceLocationDetailsCommand.RaiseCanExecuteChanged();

      // Properties
      RaisePropertyChanged(() => HistoryDipensesCountText);
      // An empty property name signals that every property changed, so all computed getters are
      // read again from the new Binding.
      RaisePropertyChanged(string.Empty);
    }

    /// <summary>
    /// The count text embeds a resource header, so it is re-raised when the culture changes, before
    /// the base handling runs.
    /// </summary>
    public override void OnLanguageChange(System.Globalization.CultureInfo culture)
    {
      RaisePropertyChanged(() => HistoryDipensesCountText);

      base.OnLanguageChange(culture);
    }

    /// <summary>
    /// Details are accepted only when their FacilityId equals the first dispense's, ignoring case
    /// under the invariant culture; "ab12" matches "AB12". Responses for any other facility are
    /// ignored, so the command state is left unchanged for them.
    /// </summary>
    public void LoadLocationDetails(DisServiceLocationDetailResponseDataContract details)
    {
      DisDispenseDataContract dispense = FirstDispense();
      if (dispense == null) return;
      if (dispense.ServiceLocation == null) return;
      if (string.Compare(dispense.ServiceLocation.FacilityId, details.FacilityId, StringComparison.InvariantCultureIgnoreCase) == 0)
      {
        ServiceLocationDetails.Load(details);
        ViewServiceLocationDetailsCommand.RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// After Binding is cleared, the location details are unloaded and every property is re-read
    /// against the empty binding.
    /// </summary>
    public void Unload()
    {
      Binding = null;

      ServiceLocationDetails.Unload();

      RaisePropertyChanged(string.Empty);
    }
    #endregion

    #region Binding Propeties
    /// <summary>
    /// Mirrors the command's CanExecute for bindings not attached to the command; it gets no
    /// notification of its own, only the blanket ones from Load and Unload.
    /// </summary>
    public bool CanFetchLocationDetails
    {
      get { return ViewServiceLocationDetailsCommandCanExecute(); }
    }

    /// <summary>
    /// Returns element 0 of Dispenses, or null when the DIS part is missing or the array is null or
    /// empty. Callers invoke it again on every read instead of caching the result.
    /// </summary>
    private DisDispenseDataContract FirstDispense()
    {
      return GetValue(() => ((Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null) && (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.Dispenses != null) && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.Dispenses.Any()) ? Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.Dispenses[0]: null);
    }

    public String DispenseNumber
    {
      // Null when there is no first dispense.
      get { return (FirstDispense() != null) ? FirstDispense().DispenseId : null; }
    }

    public DateTime? DispenseDate
    {
      get { return GetValue(() => Binding.Prescription.PrescriptionServiceSpecific.ServiceDate); }
    }

    public DateTime? RxDate
    {
      get {  
        return GetValue(() => (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific == null) ? null : Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.WrittenDate
          );  }
    }

    public String DispenseQty
    {
      get {
        // "-" when no issued quantity is set.
        if (GetValue(() => Binding.Prescription.PrescriptionServiceSpecific.QtyIssued.HasValue == false)) return "-";
        return GetValue(()=>
        {
          decimal val = Binding.Prescription.PrescriptionServiceSpecific.QtyIssued.Value;
          Infrastructure.DataContract.Enum.ObservationUnit obsUnit = Binding.Prescription.PrescriptionServiceSpecific.QtyIssuedUnit;
          // Truncates to two decimals rather than rounding: 2.678 gives 267.8, floored to 267,
          // which is 2.67. The "0.##" format then drops trailing zeros, so 5.00 shows as "5"
          // followed by the localized unit text.
          decimal truncatedQuantity = Math.Floor(val * 100)/100;
          return String.Format("{0:0.##} {1}", truncatedQuantity, Pharmacy.Presentation.Converter.ObservationUnitConverter.GetLocalizeText(obsUnit));
          });
        }
    }

    public String DispenseDaySupply
    {
      get { 
        // DaysSupply is inserted into the localized RefillDays format string.
        return GetValue(()=>String.Format(Resources.PrescriptionDispensesEditorViewModel.RefillDays,
            Binding.Prescription.Common.DaysSupply));
      }
    }
    
    public String DispenseType
    {
      // Empty when ServiceType is null; otherwise the current text of the service type.
      get { return GetValue(() => 
              {
                var result = string.Empty;
                if (Binding.Prescription.PrescriptionServiceSpecific.ServiceType != null) 
                { result = Binding.Prescription.PrescriptionServiceSpecific.ServiceType.Text.Current; }
                return result;
              }); }
    }

    public String DispenseMaximumDoses
    {
      get { return (FirstDispense() != null) ? FirstDispense().MaximumDoses : null; }
    }

    public String DispenseSupervisorName
    {
      get { return GetValue(()=> 
      {
        var result = string.Empty;
        if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.Supervisor != null)
        {
 result = Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.Supervisor.FullName();
        }
       return result;
      }); }
    }

    /// <summary>
    /// Reads the DataEnterer's name, not the Supervisor's used by DispenseSupervisorName.
    /// </summary>
    public String DispenseNameProvider
    {
      get { 
        return GetValue(()=> 
        {
          var result = string.Empty;
          if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer != null)
          {
            result = Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.FullName();
          }
         return result;
        }
        ); }
    }

    /// <summary>
    /// Uses the Description of the DataEnterer's ProfessionalType; each link in that chain is
    /// checked, giving an empty string when one is missing.
    /// </summary>
    public String DispenseTypeProvider
    {
      get { return GetValue(() => 
        {
        var result = string.Empty;
        if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer != null && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalType != null ) 
        { result = Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalType.Description.ToString(); }
       return result; }); }
    }

    /// <summary>
    /// Converts the ProfessionalType object itself with ToString rather than its Description, as
    /// DispenseTypeProvider does.
    /// </summary>
    public String DispenseTypePresbriber
    {
      get { return GetValue(() =>
      {
        var result = string.Empty;
        if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer != null)
        { result = Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalType.ToString(); }
        return result;
      }); }
    }

    /// <summary>
    /// Joins the DataEnterer's licence number and type description. Licence "A1" and type text "T"
    /// give "A1, T"; if only one is present, that one is returned alone; if neither is, the result
    /// is an empty string.
    /// </summary>
    public String DispenseLicenceProvider
    {
      get
      {
        return GetValue(() =>
        {
          String licenceNumber = string.Empty;
          String licenceType = string.Empty;
          if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific == null) { return string.Empty; }
          if (!string.IsNullOrEmpty(Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalLicense))
          { licenceNumber = Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalLicense; }

          if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalType != null)
          { licenceType = Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalType.Description.ToString(); }

          if (!string.IsNullOrEmpty(licenceNumber) && !string.IsNullOrEmpty(licenceType))
          { return string.Format("{0}, {1}", licenceNumber, licenceType); }

          if (!string.IsNullOrEmpty(licenceNumber))
          { return licenceNumber; }

          if (!string.IsNullOrEmpty(licenceType))
          { return licenceType; }
          return string.Empty;
        });
      }
    }

    /// <summary>
    /// Only the licence number, empty when there is no DIS part or the licence is empty.
    /// </summary>
    public String DispenseLicenceNumberProvider
    {
      get
      {
        return GetValue(() =>
        {
          if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null && !string.IsNullOrEmpty(Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalLicense))
          { return Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DataEnterer.ProfessionalLicense; }
          return string.Empty;
        });
      }
    }

    public DateTime? DispensePickupTimeProvider
    {
      get { return GetValue(()=>Binding.Prescription.PrescriptionServiceSpecific.PickupDate); }
    }

    /// <summary>
    /// Shared by the location properties: applies the getter to the first dispense's
    /// ServiceLocation, and returns null when there is no dispense or no location. The getter's own
    /// result may also be null.
    /// </summary>
    private string GetDispenseLocationValue(Func<DisServiceLocationDataContract, string> getter)
    {
      if ((FirstDispense() != null) && (FirstDispense().ServiceLocation != null))
      {
        return getter(FirstDispense().ServiceLocation);
      }
      return null;
    }

    public String DispenseLocationNameProvider
    {
      get { return GetDispenseLocationValue(loc => loc.Name); }
    }

    public String DispenseLocationTypeProvider
    {
      get { return GetDispenseLocationValue(loc => ((loc.EstablishmentType != null) ? loc.EstablishmentType.Current : null)); }
    }

    public String DispenseLocationAddressProvider
    {
      get { return GetDispenseLocationValue(loc => loc.Address); }
    }

    public String DispenseLocationCity
    {
      get { return GetDispenseLocationValue(loc => loc.City); }
    }

    /// <summary>
    /// Province "QC" and country "Canada" give "QC Canada"; only a province gives the province
    /// alone; otherwise the country is returned, which may itself be null or empty.
    /// </summary>
    public String DispenseLocationProvinceAndCountry
    {
      get { 
        var province = GetDispenseLocationValue(loc => loc.StateProvince); 
        var country = GetDispenseLocationValue(loc => loc.Country);
        if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(country))
        {
          return string.Format("{0} {1}", province, country);
        }
        if (!string.IsNullOrEmpty(province))
        {
          return province;
        }
        return country;
      }
    }

    public String DispenseLocationPostalCode
    {
      get { return GetDispenseLocationValue(loc => loc.PostalCode); }
    }

    public String DispenseLocationPhoneProvider
    {
      // The raw telephone value, which is null when there is no location, goes through
      // PhoneNumberFormatter with the flag set to true.
      get { return PhoneNumberFormatter.GetFormattedPhoneNumber(GetDispenseLocationValue(loc => loc.Telephone), true); }
    }

    /// <summary>
    /// Replaced by each Load. A plain auto-property, so assigning it raises no change notification
    /// by itself.
    /// </summary>
    public ObservableConcurrentCollection<IDisDosageInstructionItemViewModel> DosageInstructions { get; set;}
    public String DispenseSig
    {
      get { return GetValue(()=>Binding.Prescription.Common.SigDecoded); }
    }

    /// <summary>
    /// Builds "From &lt;start&gt; To &lt;end&gt;" from localized words and short dates in the
    /// current culture. With only an end date the text starts at the "To" word with no leading
    /// space; with neither date it is empty.
    /// </summary>
    public String DispenseAdminPeriod
    {
      get { 
        return GetValue(() =>
        {
          String adminPeriod = string.Empty;
          if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific == null) { return adminPeriod; }

          if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.AdministrationPeriodStart.HasValue)
          {
            adminPeriod = adminPeriod + Resources.PrescriptionDispensesEditorViewModel.From + " " 
              + Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.AdministrationPeriodStart.Value.ToShortDateString();
          }

          if (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.AdministrationPeriodEnd.HasValue)
          {
            if (!string.IsNullOrEmpty(adminPeriod))
            {adminPeriod = adminPeriod + " "; }
            adminPeriod = adminPeriod + Pharmacy.Presentation.Module.Prescription.Resources.Global.ToText + " " 
              + Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.AdministrationPeriodEnd.Value.ToShortDateString();
          }

          return adminPeriod;
        }); 
      }
    }

    public String DispenseRouteCode
    {
      get
      {
        // Empty when there is no DIS part or RouteCodeDescription has no value; the second
        // GetValue just returns the captured string.
        string routeCodeDescription = GetValue(() => Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.RouteCodeDescription.HasValue ? Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.RouteCodeDescription.Current : string.Empty);
        return GetValue(() => { return routeCodeDescription; });
      }
  }

    public String DosageInstruction
    {
      // A null list, or no DIS-specific part, shows "-". Otherwise the sites are joined with
      // commas and no spaces, so an empty list gives an empty string.
      get { return GetValue(()=>Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific == null || Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.AdministrationSites == null ? "-" : String.Join(",", Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.AdministrationSites.ToArray())); }
    }

    public String DispenseAddInstruction
    {
      // Additional instructions from the first dispense, or null when there is none.
      get { return (FirstDispense() != null) ? FirstDispense().AdditionalInstructions : null;}
    }

    /// <summary>
    /// This property and the three after it are plain auto-properties that nothing in this class
    /// assigns.
    /// </summary>
    public string DispenseDosageSequence { get; set; }

    public string DispenseDosageFrequency { get; set; }
    
    public string DispenseDosageRange { get; set; }

    public string DispenseAdditionnalDosage { get; set; }

    /// <summary>
    /// Prefers SubstitutionDescription, then the Subtitution text, else null, and appends a reason
    /// after a newline when the reason has a value. Description "Generic" with reason "Cost" gives
    /// "Generic\nCost". With no description or substitution but a reason, null concatenates as
    /// empty, giving "\nCost".
    /// </summary>
    public String DispenseSubstitution
    {
      get { 
        return GetValue(()=>
        {
                  DisDispenseDataContract[] dispenses = (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null) ? Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.Dispenses : null;
                  String substitution = "";
                  if (dispenses != null)
                  {
                    DisDispenseDataContract dispense = dispenses.FirstOrDefault();
                    if (dispense != null)
                    {
                      substitution = dispense.SubstitutionDescription != null ? dispense.SubstitutionDescription.Current : dispense.Subtitution != null ? dispense.Subtitution.Text.Current : null;
                      if (dispense.SubstitutionReason != null && dispense.SubstitutionReason.Text.HasValue)
                      {
                        substitution = substitution + "\n" + dispense.SubstitutionReason.Text.Current;
                      }
                    }
                  }
                  return substitution;
          }); 
      }
    }
    #endregion

    #region Drug Details
    /// <summary>
    /// Drug detail fields show "-" when the value is null or empty, or when Binding.Prescription is
    /// null; the lambda is given Binding.Prescription.
    /// </summary>
    private String GetValueOrDash(Func<Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract, string> fn)
    {
      string name = GetValue(()=> { if (Binding.Prescription == null) { return null; }
        return fn(Binding.Prescription);
      });
      if (!string.IsNullOrEmpty(name))
        return name;
      
      return "-";
    }

    /// <summary>
    /// The p argument goes unused; Binding is re-read, and a missing PrescriptionSpecific or DIS
    /// part yields null, which then shows as "-".
    /// </summary>
    private String GetDisPrescriptionValueOrDash(Func<Pharmacy.DataContract.Prescription.DisPrescriptionSpecificDataContract, string> fn)
    {
      return GetValueOrDash(p =>
      {
        if (Binding.Prescription.PrescriptionSpecific != null && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null)
        {
          return fn(Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific);
        }
        return null;
      });
    }

    /// <summary>
    /// Hands the Common part to the selector, or null, and so "-", when Common is missing.
    /// </summary>
    private String GetCommonValueOrDash(Func<Pharmacy.DataContract.Prescription.PrescriptionServiceCommonDataContract, string> fn)
    {
      return GetValueOrDash(p =>
      {
        if (p.Common != null) return fn(p.Common);
        return null;
      });
    }

    public String ProductIdentifier
    {
      get { return GetCommonValueOrDash(d => d.ProductIdentifier); }
    }

    public String DrugName
    {
      get { return GetCommonValueOrDash(d => d.ProductName); }
    }

    public String DrugDescription
    {
      get { return GetDisPrescriptionValueOrDash(d => d.MedicationDescription); }
    }

    public String DrugForm
    {
      // Prefers the localized form description and falls back to the raw MedicationForm value when
      // it is null.
      get { return GetCommonValueOrDash(d => d.MedicationFormDescription == null ? d.MedicationForm : d.MedicationFormDescription.Current); }
    }

    public String DrugContainerType
    {
      get { return GetDisPrescriptionValueOrDash(d => d.ContainerTypeDescription == null ? d.ContainerTypeCode : d.ContainerTypeDescription.Current); }
    }

    public String DrugContainerQuantity
    {
      // The quantity uses default decimal formatting and is not truncated as in DispenseQty; a
      // missing quantity returns null, shown as "-".
      get { return GetDisPrescriptionValueOrDash(d => {
        decimal? qty = d.ContainerQty;
        Infrastructure.DataContract.Enum.ObservationUnit unit = d.ContainerQtyUnit;
        if ((qty.HasValue == false)) return null;
        return String.Format("{0} {1}", qty, Pharmacy.Presentation.Converter.ObservationUnitConverter.GetLocalizeText(unit));
      }); }
    }

    public String DrugLotNumber
    {
      get { return GetDisPrescriptionValueOrDash(d => d.LotNumber); }
    }

    public String DrugExpiration
    {
      // Short date in the current culture; no expiration time shows "-".
      get { return GetDisPrescriptionValueOrDash(d => (d.ExpirationTime.HasValue == false) ? null : d.ExpirationTime.Value.ToShortDateString()); }
    }
    #endregion

    #region Status
    public String DispenseStatus
    {
      // Localized text of the first dispense's Status, or null without a dispense.
      get { return (FirstDispense() != null) ? FirstDispense().Status.GetLocalizedText() : null; }
    }

    /// <summary>
    /// Not wrapped in GetValue; it checks Binding and the specific parts itself and returns an
    /// empty string when any is missing.
    /// </summary>
    public String PrescriptionStatus
    {
      get { 
        string prescStatus = string.Empty;
        if (Binding != null && Binding.Prescription.PrescriptionSpecific != null && Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null)
        {
          prescStatus = Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.DisStatusCode.GetLocalizedText();
        }
        return prescStatus; 
      }
    }

    public String PrescriberName
    {
      get { return GetValue(()=>
        (Binding.Prescription.PrescriptionSpecific == null || Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific == null || Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional == null) ? String.Empty : Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional.FullName()
        ); }
    }

    public String PrescriberType
    {
      get { return GetValue(()=>
        (Binding.Prescription.PrescriptionSpecific == null || Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific == null || Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional == null || Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional.ProfessionalType == null) ? String.Empty : Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional.ProfessionalType.Description.Current
        ); }
    }

    public String PrescriberLicense
    {
      get { return GetValue(()=>
        (Binding.Prescription.PrescriptionSpecific == null || Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific == null || Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional == null) ? String.Empty : Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional.ProfessionalLicense
        ); }
    }

    /// <summary>
    /// True only when the compound has a composition with at least one entry.
    /// </summary>
    public bool IsCompound
    {
      get { return GetValue(()=>
        Binding.Prescription.Common.Compound != null && Binding.Prescription.Common.Compound.Composition != null && Binding.Prescription.Common.Compound.Composition.Any()); }
    }

    /// <summary>
    /// Builds a new collection of new item view models on every read, so two reads never return the
    /// same instances.
    /// </summary>
    public ObservableConcurrentCollection<DisIngredientItemViewModel> Ingredients
    {
      get
      {
        ObservableConcurrentCollection<DisIngredientItemViewModel> result = new ObservableConcurrentCollection<DisIngredientItemViewModel>();
        if (IsCompound)
        {
          foreach (PrescriptionCompoundCompositionDataContract item in Binding.Prescription.Common.Compound.Composition)
          {
            DisIngredientItemViewModel viewModel = new DisIngredientItemViewModel(item);
            result.Add(viewModel);
          }
        }
        return result;
      }
    }
    #endregion

    #region Dispense History
    /// <summary>
    /// Requires both a Binding and a non-null History; an empty History array still counts as
    /// having history.
    /// </summary>
    private bool BoundPrescrioptionHasDisHistory
    {
      get { return (Binding != null) && (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific != null) && (Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.History != null); }
    }

    /// <summary>
    /// Like the history built in Load, a new collection is created on each read, empty when there
    /// is no history.
    /// </summary>
    public ObservableConcurrentCollection<DisMedicationPrescriptionHistDataContract> HistoryDispense
    {
      get { return GetValue(() => (new ObservableConcurrentCollection<DisMedicationPrescriptionHistDataContract>(BoundPrescrioptionHasDisHistory ? Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.History : new DisMedicationPrescriptionHistDataContract[0]))); }
    }

    /// <summary>
    /// Formats the localized header followed by the entry count in parentheses, for example
    /// "&lt;header&gt; (3)", and 0 when there is no Binding or no history.
    /// </summary>
    public String HistoryDipensesCountText
    {
      get { return String.Format("{0} ({1})", Resources.PrescriptionDispensesEditorViewModel.HistoryDispenseHeader, (BoundPrescrioptionHasDisHistory) ? Binding.Prescription.PrescriptionSpecific.DisPrescriptionSpecific.History.Length : 0); }
    }
    #endregion
  }
}
