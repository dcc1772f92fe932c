/*
 * Edits one patient address through a working copy (CurrentBinding) of the AddressDataContract
 * that was assigned (OriginalBinding). Each address field is a bindable property that reads from
 * and writes to that copy. Assigning Binding, usually through SetPatientAddressData, either clones
 * the original or reinitializes the copy, then RefreshViewWithBinding raises notifications for
 * every field. Country and province fall back to Canada and the application's active province when
 * the data is empty. The chosen country decides whether the shared postal code is shown as
 * Canadian or international. EHR data is compared with the patient's home address to toggle a
 * warning, chosen differences are pushed into the fields, and AssignDataContext hands the edited
 * copy back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Validator;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
  /// <summary>
  /// ViewModel class for the Patient Address view
  /// </summary>
  [TypeConverter(typeof(ViewModelConverter<PatientAddressViewModel, IPatientAddressViewModel>))]
  public class PatientAddressViewModel : ContainerViewModel<AddressDataContract>, IPatientAddressViewModel
  {
    /// <summary>
    /// Static, so every instance shares one country list. It is loaded once by CountryList after a
    /// CurrentBinding exists and is never refreshed.
    /// </summary>
    private static ObservableConcurrentCollection<CountryDataContract> _countryList;
    /// <summary>
    /// Static province cache, filled on the first ProvinceList read and shared by all instances.
    /// </summary>
    private static ProvinceDataContract[] _provinceList;
    /// <summary>
    /// The Lazy wrapper delays calling the factory until the controller is first used, so
    /// constructing the view model never resolves it.
    /// </summary>
    private readonly Lazy<IPatientModuleController> _patientController;
    private IPatientModuleController PatientModuleController => _patientController.Value;

    private bool _isConditionalRequiredFieldVisible;
    /// <summary>
    /// Per-instance cache of province enum items, built on first access of AddressProvinceList.
    /// </summary>
    private ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> _addressProvinceList;
    private bool _isAddressEHRSyncWarningVisible;
    /// <summary>
    /// Kept from SetPatientEhrAddressData so CompareHomeEhrAddresses can be run again later against
    /// another patient.
    /// </summary>
    private DisProfileDataContract _disProfile;

    public IPatientDetailDemographicViewModel PatientDetailDemographicViewModel { get; set; }

    /// <summary>
    /// Only changed by SetPatientAddressData when a type is passed. It gates header refresh to Home
    /// addresses and is stamped onto the data in AssignDataContext.
    /// </summary>
    private AddressType AddressType { get; set; }

    public string AddressTitle => EnumHelper.GetLocalizedText(AddressType);

    public bool AddressHasContent
    {
      get
      {
        // True only when an original address exists and something was typed. A new, still-empty
        // address therefore reports no content.
        var dataContractCopy = CurrentBinding;
        var dataContractOriginal = OriginalBinding;
        if (dataContractOriginal != null && MinimumInformationTyped(dataContractCopy))
        {
          return true;
        }

        return false;
      }
    }

    public PatientAddressViewModel(Func<IPatientModuleController> patientController) : base(nameof(PatientAddressViewModel))
    {
      // The factory is wrapped rather than invoked here, so construction has no controller
      // dependency.
      _patientController = new Lazy<IPatientModuleController>(patientController);
    }

    public void Load()
    {
      // Edits go to a clone, so the original stays untouched until AssignDataContext returns the
      // copy. With no original, CurrentBinding keeps whatever it already held.
      if (OriginalBinding != null)
      {
        CurrentBinding = OriginalBinding.Clone() as AddressDataContract;
      }

      RefreshViewWithBinding();
    }

    private ObservableConcurrentCollection<CountryDataContract> LoadCountryList()
    {
      // Cache the ist of countries
      return new ObservableConcurrentCollection<CountryDataContract>(PatientModuleController.ReadAllCountries());
    }

    private CountryDataContract GetDefaultCountry()
    {
      // Matches on the current localized name, case-insensitively. It yields null when no country
      // in the cached list is named Canada.
      var defaultCountry = CountryList.Where(c => c.Name.Current.Equals("Canada", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

      return defaultCountry;
    }

    #region Public Binded Properties
    /// <summary>
    /// Address Condition Required Fields (For Pei)
    /// </summary>
    public bool IsConditionalRequiredFieldVisible
    {
      get => _isConditionalRequiredFieldVisible;
      set
      {
        // Skips unchanged values so the view gets no redundant notifications.
        if (value != _isConditionalRequiredFieldVisible)
        {
          _isConditionalRequiredFieldVisible = value;
          RaisePropertyChanged(() => IsConditionalRequiredFieldVisible);
        }
      }
    }
    
    /// <summary>
    /// Address Province Association (EnumCanadaProvince enum class)
    /// </summary>
    public virtual EnumCanadaProvince AddressProvince
    {
      get
      {
        // Falls back to Alberta when no province is resolved, so the enum-bound control always has
        // a value.
        var temp = Province;
        if (temp != null && temp.Province.HasValue)
        {
          return temp.Province.Value;
        }

        return EnumCanadaProvince.Alberta;
      }

      set
      {
        // Maps the enum onto the hardcoded province entry (null if none matches) and goes through
        // the Province setter. That setter may also switch the country to Canada.
        Province = Infrastructure.DataContract.Common.HardcodedCollections.Provinces.FirstOrDefault(p => p.Province == value);
        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AddressProvince));
        RaisePropertyChanged(() => AddressProvince);
      }
    }

    /// <summary>
    /// Address DataContract association
    /// </summary>
    public override AddressDataContract Binding
    {
      get
      {
        // Returns null for a never-saved address with nothing typed, so no blank address is
        // produced. When an original exists the copy is returned even if emptied, so the saved
        // address reflects the cleared fields.
        var bindingCopy = CurrentBinding;
        var bindingOriginal = OriginalBinding;
        if (!MinimumInformationTyped(bindingCopy) && bindingOriginal == null)
        {
          return null;
        }

        return bindingCopy;
      }

      set
      {
        // Keep the original binded object
        OriginalBinding = value;

        if (value == null)
        {
          ReInitialize();
        }
        else
        {
          Load();
        }
      }
    }

    /// <summary>
    /// Returns false only when street number is null, every text field is empty, and the province
    /// is unset or equals the active province. The text fields are read from CurrentBinding; only
    /// the province comes from the argument. Example: with only the province set to the active
    /// province, the result is false, because a default province does not count as input.
    /// </summary>
    protected bool MinimumInformationTyped(AddressDataContract addressDataContract)
    {
      var activeProvince = ViewModelFactory.ApplicationContext.ActiveProvince;

      if (StreetNumber == null && string.IsNullOrEmpty(StreetName) && string.IsNullOrEmpty(City) && string.IsNullOrEmpty(UnitSuiteApt)
        && (addressDataContract?.Province == null || addressDataContract.Province.Province == activeProvince)
        && string.IsNullOrEmpty(PostalCode) && string.IsNullOrEmpty(InternationalPostalCode) && string.IsNullOrEmpty(Comment))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Recreate the Current Binding
    /// </summary>
    public void ReInitialize()
    {
      InitializeBinding();
      RefreshViewWithBinding();
    }

    public void RefreshViewWithBinding()
    {
      // The postal codes are read before notifying and written back afterwards. Each setter writes
      // only for the active mode, so the stored code is reassigned (empty becomes null) and its
      // notification fires again after the country is refreshed.
      var postalCode = PostalCode;
      var internationalPostalCode = InternationalPostalCode;

      RaisePropertyChanged(() => UnitSuiteApt);
      RaisePropertyChanged(() => StreetNumber);
      RaisePropertyChanged(() => StreetName);
      RaisePropertyChanged(() => City);
      RaisePropertyChanged(() => CountryList);
      RaisePropertyChanged(() => IsCanadianPostalCode);
      RaisePropertyChanged(() => PostalCode);
      RaisePropertyChanged(() => InternationalPostalCode);
      RaisePropertyChanged(() => SelectedCountry);
      RaisePropertyChanged(() => Comment);

      PostalCode = postalCode;
      InternationalPostalCode = internationalPostalCode;
      
      // These derived properties are raised last, after the postal code write-back.
      RaisePropertyChanged(() => AddressProvince);
      RaisePropertyChanged(() => AddressHasContent);
      RaisePropertyChanged(() => FormattedAddress);
      RaisePropertyChanged(() => IsAddressEHRSyncWarningVisible);
    }

    public void OnSynchronizeDisPatientEvent(List<PatientCompare> patientDifferences)
    {
      // Differences where the local value was chosen are skipped. Each remaining field is written,
      // marked dirty, then announced to the view.
      foreach (var field in patientDifferences.Where(f => f.Selection != CompareSelectionChoice.Local))
      {
        switch (field.CompareOptions)
        {
          case CompareOptions.AddressCity:
            City = field.SelectionString();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => City));
            RaisePropertyChanged(() => City);
            break;
          case CompareOptions.AddressPostalCode:
            PostalCode = field.SelectionString();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => PostalCode));
            RaisePropertyChanged(() => PostalCode);
            break;
          case CompareOptions.AddressStreetName:
            StreetName = field.SelectionString();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => StreetName));
            RaisePropertyChanged(() => StreetName);
            break;
          case CompareOptions.AddressStreetNumber:
            // Street number is converted to a nullable int; an absent value clears it.
            StreetNumber = field.SelectionNullable<int>();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => StreetNumber));
            RaisePropertyChanged(() => StreetNumber);
            break;
          case CompareOptions.AddressProvince:
            // No explicit notification here, because the Province setter raises Province and
            // AddressProvince itself. A non-default province also switches the country to Canada.
            Province = field.SelectionDataContract<ProvinceDataContract>();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AddressProvince));
            break;
          case CompareOptions.AddressUnitSuiteApt:
            UnitSuiteApt = field.SelectionString();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => UnitSuiteApt));
            RaisePropertyChanged(() => UnitSuiteApt);
            break;
          case CompareOptions.AddressCountry:
            SelectedCountry = field.SelectionDataContract<CountryDataContract>();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SelectedCountry));
            RaisePropertyChanged(() => SelectedCountry);
            break;
        }
      }
    }

    private void RefreshPatientHeader()
    {
      // Only a Home address refreshes the header, and never during SetPatientAddressData. This
      // stops a bulk load from triggering a refresh per field.
      if (PatientDetailDemographicViewModel != null && AddressType == AddressType.Home && !Loading)
      {
        PatientDetailDemographicViewModel.RefreshPatientHeader();
      }
    }

    public IEnumerable<AddressStreetDirection> StreetDirectionList
    {
      get
      {
        // A new sequence is built on every read from the enum's declared values.
        return Enum.GetValues(typeof(AddressStreetDirection)).Cast<AddressStreetDirection>();
      }
    }

    public IEnumerable<AddressStreetType> StreetTypeList
    {
      get
      {
        return Enum.GetValues(typeof(AddressStreetType)).Cast<AddressStreetType>();
      }
    }

    public ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> AddressProvinceList
    {
      get
      {
        return _addressProvinceList ?? (_addressProvinceList = EnumViewModel<EnumCanadaProvince>.GetItems(new ProvinceConverter()));
      }
    }

    public ProvinceDataContract[] ProvinceList
    {
      get
      {
        // The first call asks the controller; afterwards the static array is reused by every
        // instance.
        return _provinceList ?? (_provinceList = PatientModuleController.GetProvinceList().ToArray());
      }
    }

    public ObservableConcurrentCollection<CountryDataContract> CountryList
    {
      get
      {
        // Returns null until some instance has a CurrentBinding. After that the shared static list
        // is reused.
        if (CurrentBinding != null && _countryList == null)
        {
          _countryList = LoadCountryList();
        }

        return _countryList;
      }
    }

    [DataContractAssociation(typeof(AddressDataContract), "UnitSuiteApt")]
    public virtual string UnitSuiteApt
    {
      get
      {
        var copyBinding = CurrentBinding;
        return copyBinding == null ? string.Empty : copyBinding.UnitSuiteApt;
      }
      [NotifyWhenDirty]
      set
      {
        // The field setters assume CurrentBinding is not null.
        CurrentBinding.UnitSuiteApt = value;
        RaisePropertyChanged(() => UnitSuiteApt);
      }
    }

    [DataContractAssociation(typeof(AddressDataContract), "StreetNumber")]
    public virtual int? StreetNumber
    {
      get => CurrentBinding?.StreetNumber;
      [NotifyWhenDirty]
      set
      {
        CurrentBinding.StreetNumber = value;
        RaisePropertyChanged(() => StreetNumber);
        // Street number, street name and city setters each request a header refresh after storing
        // the value.
        RefreshPatientHeader();
      }
    }

    [DataContractAssociation(typeof(AddressDataContract), "StreetName")]
    public virtual string StreetName
    {
      get
      {
        var copyBinding = CurrentBinding;
        return copyBinding == null ? string.Empty : copyBinding.StreetName;
      }
      [NotifyWhenDirty]
      set
      {
        CurrentBinding.StreetName = value;
        RaisePropertyChanged(() => StreetName);
        RefreshPatientHeader();
      }
    }

    public string FormattedAddress
    {
      get
      {
        var copyBinding = CurrentBinding;
        // Recomputed on every read. Individual field setters do not raise it; only
        // RefreshViewWithBinding does.
        return copyBinding == null ? string.Empty : copyBinding.FormattedAddress();
      }
    }

    // Binding for the border that we put around the Patient's address
    public bool IsAddressEHRSyncWarningVisible
    {

      get => _isAddressEHRSyncWarningVisible;
      set
      {
        // Discard identical changes
        if (value == _isAddressEHRSyncWarningVisible) return;
        _isAddressEHRSyncWarningVisible = value;
        RaisePropertyChanged(() => IsAddressEHRSyncWarningVisible);
      }
    }

    [DataContractAssociation(typeof(AddressDataContract), "City")]
    public virtual string City
    {
      get
      {
        var copyBinding = CurrentBinding;
        return copyBinding == null ? string.Empty : copyBinding.City;
      }
      [NotifyWhenDirty]
      set
      {
        CurrentBinding.City = value;
        RaisePropertyChanged(() => City);
        RefreshPatientHeader();
      }
    }

    /// <summary>
    /// DataContract association
    /// </summary>
    public virtual ProvinceDataContract Province
    {
      get
      {
        var bindingCopy = CurrentBinding;
        var currentProvince = bindingCopy?.Province;
        // This branch runs only when the binding has neither a Province nor a ProvinceName. A
        // ProvinceName with no Province falls through to return null.
        if (currentProvince == null && bindingCopy != null && bindingCopy.ProvinceName == null) //if current Province is null
        {
          var countryCopy = GetDefaultCountry();
          var countrySelectedCopy = SelectedCountry;
          // The active province is used only when the selected country is the default Canada
          // entry. Any other country yields no province.
          if (countryCopy != null && countrySelectedCopy != null && countryCopy.UniqueId == countrySelectedCopy.UniqueId) //if default country is canada
          {
            var applicationProvince = ViewModelFactory.ApplicationContext.ActiveProvince; //get application Province
            var patientDefaultProvince = ProvinceList.Where(p => p.UniqueId == ProvinceConverter.GetLocalizeGuid(applicationProvince)).First(); //get patient default province according to application province

            if (!patientDefaultProvince.HasValue)
            {
              return null;
            }

            // Returns the hardcoded entry for the active province without writing it into the
            // binding. AssignDataContext stores it when the address has content.
            return Infrastructure.DataContract.Common.HardcodedCollections.Provinces.FirstOrDefault(i => i.UniqueId == patientDefaultProvince.UniqueId); //return patient default province
          }

          return null;
        }

        if (currentProvince != null)
        {
          // A stored province is resolved to the matching entry in ProvinceList, or null if none
          // matches.
          return ProvinceList.Where(p => p.UniqueId == currentProvince.UniqueId).FirstOrDefault();
        }

        return null;
      }

      [NotifyWhenDirty]
      set
      {
        // Avoids having two instances of Province DataContracts in the context - SDM's & ours
        var provinceDataContract = value != null ? Infrastructure.DataContract.Common.HardcodedCollections.Provinces.FirstOrDefault(p => p.UniqueId == value.UniqueId) : null;

        CurrentBinding.Province = provinceDataContract;

        // Any province other than the enum default forces the country to Canada.
        if ((provinceDataContract != null) && (provinceDataContract.Province != default(EnumCanadaProvince)))
        {
          SelectedCountry = HardcodedCollections.CountryCanada;
        }

        RaisePropertyChanged(() => Province);
        RaisePropertyChanged(() => AddressProvince);
      }
    }

    private void SetProvice(CountryDataContract country)
    {
      // Any country whose name is not Canada resets the province to Alberta. A country with a null
      // name or null current name leaves the province untouched.
      if (country != null && country.Name != null && country.Name.Current != null && !country.Name.Current.Equals("Canada", StringComparison.InvariantCultureIgnoreCase))
      {
        AddressProvince = EnumCanadaProvince.Alberta;
      }
    }

    public virtual CountryDataContract SelectedCountry
    {
      get
      {
        var tmpBinding = CurrentBinding;
        // Reading has a side effect: a binding without a country is given a reference to Canada. A
        // fresh address is therefore stored as Canadian.
        if (tmpBinding != null && tmpBinding.Country == null)
        {
          var defaultCountry = CountryList.Where(c => c.Name.Current.Equals("Canada", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
          if (defaultCountry != null) //set default country to Canada
          {
            tmpBinding.Country = new DataContractBase { UniqueId = defaultCountry.UniqueId };
          }

          return defaultCountry;
        }

        // A stored country that is not in the cached list yields null.
        return CountryList.Where(c => tmpBinding.Country != null && c.UniqueId == tmpBinding.Country.UniqueId).FirstOrDefault();
      }
      [NotifyWhenDirty]
      set
      {
        // A null selection changes nothing but still raises the notifications below.
        if (value != null)
        {
          // If existing binding wasn't Canada and we're changing to Canada
          // we need to clear the postal code fields
          if ((CurrentBinding.Country == null || CurrentBinding.Country.UniqueId != HardcodedCollections.CountryCanada.UniqueId) && 
            value.UniqueId == HardcodedCollections.CountryCanada.UniqueId)
          {
            // Validate the canadian DataContract
            if (!PostalCodeValidator.IsPostalCodeValid(PostalCode) ||
                !PostalCodeValidator.IsPostalCodeValid(InternationalPostalCode))
            {
              // Clear out any data that might not be valid
              PostalCode = null;
              InternationalPostalCode = null;
            }
          }

          // Only the UniqueId is kept in the binding, not the full country contract.
          CurrentBinding.Country = new DataContractBase { UniqueId = value.UniqueId };
          SetProvice(value);
        }

        // The postal code visibility depends on the country, so both postal code properties and
        // IsCanadianPostalCode are re-raised.
        RaisePropertyChanged(() => SelectedCountry);
        RaisePropertyChanged(() => IsCanadianPostalCode);
        RaisePropertyChanged(() => PostalCode);
        RaisePropertyChanged(() => InternationalPostalCode);
      }
    }

    public virtual string InternationalPostalCode
    {
      get
      {
        // Both postal code properties share CurrentBinding.PostalCode. Whichever one does not
        // match the current mode reads empty and ignores writes.
        if (IsCanadianPostalCode)
        {
          return string.Empty;
        }

        var copyBinding = CurrentBinding;
        return copyBinding == null ? string.Empty : copyBinding.PostalCode;
      }
      [NotifyWhenDirty]
      set
      {
        if (IsCanadianPostalCode)
        {
          return;
        }

        // An empty string is stored as null.
        CurrentBinding.PostalCode = value == string.Empty ? null : value;
        RaisePropertyChanged(() => InternationalPostalCode);
      }
    }

    public virtual string PostalCode
    {
      get
      {
        if (!IsCanadianPostalCode)
        {
          return string.Empty;
        }

        var copyBinding = CurrentBinding;
        return copyBinding == null ? string.Empty : copyBinding.PostalCode;
      }
      [NotifyWhenDirty]
      set
      {
        if (!IsCanadianPostalCode)
        {
          return;
        }

        CurrentBinding.PostalCode = value == string.Empty ? null : value;
        RaisePropertyChanged(() => PostalCode);
      }
    }

    public bool IsCanadianPostalCode
    {
      get
      {
        var tmpBinding = CurrentBinding;

        // A missing binding or country counts as Canadian, so a new address starts in Canadian
        // postal code mode.
        return (tmpBinding == null) || (tmpBinding.Country == null) || (tmpBinding.Country.UniqueId == HardcodedCollections.CountryCanada.UniqueId);
      }
    }

    public virtual string Comment
    {
      get
      {
        var copyBinding = CurrentBinding;
        return copyBinding == null ? string.Empty : copyBinding.Comment;
      }
      [NotifyWhenDirty]
      set
      {
        // An empty comment is stored as null.
        CurrentBinding.Comment = value == string.Empty ? null : value;
        RaisePropertyChanged(() => Comment);
      }
    }
    #endregion Public Binded Properties
    #region Public Methods
    public void SetPatientAddressData(AddressDataContract address, AddressType? addressType)
    {
      // The view is deactivated and put in loading state while the binding is replaced, so header
      // refresh is suppressed. Dirty flags are cleared first so the new data starts clean.
      Active = false;
      Loading = true;
      ClearDirtyFlags();
      Binding = address;

      // A null type keeps the previous AddressType; the EHR path relies on this.
      if (addressType != null)
      {
        AddressType = addressType.Value;
      }

      Active = true;
      Loading = false;
    }

    public void SetPatientEhrAddressData(DisProfileDataContract disProfile, PatientDataContract patient)
    {
      // The profile is kept before loading its address, because CompareHomeEhrAddresses reads it
      // right after.
      _disProfile = disProfile;
      SetPatientAddressData(disProfile?.Demographic?.Address, null);
      CompareHomeEhrAddresses(patient);
    }

    public void CompareHomeEhrAddresses(PatientDataContract patient)
    {
      // With no local home address, the warning shows exactly when the EHR has an address.
      if (patient?.AddressHome == null)
      {
        IsAddressEHRSyncWarningVisible = _disProfile?.Demographic?.Address != null;
        return;
      }

      // With no EHR address, there is nothing to differ and the warning is hidden.
      if (_disProfile?.Demographic?.Address == null)
      {
        IsAddressEHRSyncWarningVisible = false;
        return;
      }

      // The warning shows only if at least one compared field reports a difference.
      var patientDifferences = PatientComparator.Compare(patient, _disProfile, ViewModelFactory.ApplicationContext, true);
      
      IsAddressEHRSyncWarningVisible = patientDifferences != null
        && patientDifferences.Any(pd => pd.IsDifferent);
    }

    /// <summary>
    /// Either argument may be null, which skips that part.
    /// </summary>
    public void RefreshPatientAddress(List<PatientCompare> patientDifferences, bool? refreshRequiredFields)
    {
      if (patientDifferences != null)
      {
        OnSynchronizeDisPatientEvent(patientDifferences);
      }

      if (refreshRequiredFields != null)
      {
        IsConditionalRequiredFieldVisible = refreshRequiredFields.Value;
      }
    }

    public void ClearPatientAddress()
    {
      // Setting null goes through the Binding setter, which calls ReInitialize.
      Binding = null;
    }

    public void AssignDataContext(ref AddressDataContract dataContract)
    {
      // Receives null when nothing was typed and no original existed.
      dataContract = Binding;

      // Do not check the original binding to avoid deleting address at the saving
      if (dataContract != null)
      {
        dataContract.AddressType = AddressType;

        // A missing province is filled from the Province getter only when there is real content.
        // This can store the active province as the default.
        if (dataContract.Province == null)
        {
          if (MinimumInformationTyped(dataContract))
          {
            dataContract.Province = Province;
          }
        }
      }
    }

    #endregion

    public override void OnLanguageChange(System.Globalization.CultureInfo culture)
    {
      // Only the title depends on culture, so only it is re-raised.
      RaisePropertyChanged(() => AddressTitle);
    }

    protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
    {
      // Both navigation overrides always throw, so this view model is filled only through its
      // public setter methods.
      throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
    }

    protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
    {
      throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
    }
  }
}
