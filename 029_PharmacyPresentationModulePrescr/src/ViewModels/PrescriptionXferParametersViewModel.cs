/*
 * View model for the prescription transfer popup, which gathers the transfer options and the
 * contacted establishment and pharmacist. A BeforeTransferPrescriptionEvent sets the transfer
 * direction and opens the Transfer smart popup. The user picks an establishment and a pharmacist
 * through two search view models, which are created lazily and wired once, and fills in the
 * transfer options. OK publishes a TransferPrescriptionEvent carrying the collected values, and
 * Cancel publishes a null event; application inactivity also triggers Cancel, and every exit path
 * calls ResetAll. Property setters keep dependent values and OK's enabled state in step, and
 * Quebec DIS activation changes which fields OK requires and whether partial transfers are
 * allowed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using PrescriptionXferParametersViewModel_Text = Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrescriptionXferParametersViewModel;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
  [TypeConverter(typeof(ViewModelConverter<PrescriptionXferParametersViewModel, IPrescriptionXferParametersViewModel>))]
  public class PrescriptionXferParametersViewModel : ContainerViewModel, IPrescriptionXferParametersViewModel
  {
    /// <summary>
    /// The Lazy holds the factory, and the plain field below caches the instance once the property
    /// getter has subscribed its event handlers.
    /// </summary>
    private readonly Lazy<IEstablishmentSearchViewModel> _lazyEstablishmentSearchViewModel;
    private IEstablishmentSearchViewModel _establishmentSearchViewModel;

    private readonly Lazy<IPharmacistSearchViewModel> _lazyPharmacistSearchViewModel;
    private IPharmacistSearchViewModel _pharmacistSearchViewModel;
    private TransferType _transferType;
    private TransferInType _transferInType;
    private EstablishmentDataContract _contactedEstablishment;
    private string _establishmentAddress;
    private string _establishmentCityProvincePostalCode;
    private string _establishmentPhoneNumber;
    private string _establishmentFaxNumber;
    private string _establishmentDisLocationId;
    private HealthProfessionalDataContract _contactedPharmacist;
    private bool _numberOfRxToTransferIsEnabled;
    private string _numberOfRxToTransfer;
    private bool _isAutomaticTransfer;
    private bool _isFullTransfer;
    private string _numberOfTransferredRefills;

    public IEstablishmentSearchViewModel EstablishmentSearchViewModel
    {
      get
      {
        // The null check ensures the handlers are attached only once. The first read already
        // happens in the constructor through ResetAll.
        if (_establishmentSearchViewModel == null)
        {
          _establishmentSearchViewModel = _lazyEstablishmentSearchViewModel.Value;
          _establishmentSearchViewModel.SearchResultChosenEvent += OnEstablishmentSearchSelectionEvent;
          _establishmentSearchViewModel.SearchStringChangingEvent += OnEstablishmentSearchStringChangingEvent;
          // OkCommandCanExecute reads HasErrors, so a change in the search errors must re-evaluate
          // the OK button.
          _establishmentSearchViewModel.SearchResultErrorsChangedEvent += (s, e) => OkCommand.RaiseCanExecuteChanged();
        }
        return _establishmentSearchViewModel;
      }
    }

    public IPharmacistSearchViewModel PharmacistSearchViewModel
    {
      get
      {
        if (_pharmacistSearchViewModel == null)
        {
          _pharmacistSearchViewModel = _lazyPharmacistSearchViewModel.Value;
          _pharmacistSearchViewModel.SearchResultChosenEvent += OnPharmacistSearchSelectionEvent;
          _pharmacistSearchViewModel.SearchStringChangingEvent += OnPharmacistSearchStringChangingEvent;
          _pharmacistSearchViewModel.SearchResultErrorsChangedEvent += (s, e) => OkCommand.RaiseCanExecuteChanged();
        }
        return _pharmacistSearchViewModel;
      }
    }

    public DelegateCommand OkCommand { get; private set; }
    public DelegateCommand CancelCommand { get; private set; }

    public PrescriptionXferParametersViewModel(Func<IEstablishmentSearchViewModel> establishmentSearchViewModelFactory, 
      Func<IPharmacistSearchViewModel> pharmacistSearchViewModelFactory)
      : base(typeof(PrescriptionXferParametersViewModel).Name)
    {
      // The factories are not invoked until the search view model properties are first read.
      _lazyEstablishmentSearchViewModel = new Lazy<IEstablishmentSearchViewModel>(establishmentSearchViewModelFactory);
      _lazyPharmacistSearchViewModel = new Lazy<IPharmacistSearchViewModel>(pharmacistSearchViewModelFactory);
      OkCommand = new DelegateCommand(OkCommandExecute, OkCommandCanExecute);
      CancelCommand = new DelegateCommand(CancelCommandExecute);

      EventManager.Subscribe<BeforeTransferPrescriptionEvent>(BeforeTransferPrescription);
      // Losing application focus is handled as a cancel: subscribers receive the null event and
      // the popup state is cleared.
      EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

      // This must follow the command creation, because ResetAll runs setters that call
      // OkCommand.RaiseCanExecuteChanged.
      ResetAll();
    }

    public override void OnLanguageChange(CultureInfo culture)
    {
      base.OnLanguageChange(culture);
      // An empty property name tells bindings that every property changed, so Header and the
      // localized phone label are read again.
      RaisePropertyChanged(string.Empty);
    }

    #region Methods

    /// <summary>
    /// TransferType is assigned first because, for Out, its setter applies the configured default
    /// for IsAutomaticTransfer and IsFullTransfer before the popup is shown.
    /// </summary>
    private void BeforeTransferPrescription(BeforeTransferPrescriptionEvent e)
    {
      TransferType = e.TransferType;
      TransferInType = e.TransferInType;
      NumberOfRxToTransferIsEnabled = e.NumberOfRxToTransferIsEnabled;
      EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
      {
        Show = true,
          SmartPopupType = ShellRibbonMenuSmartPopupType.Transfer
      });
    }

    /// <summary>
    /// Both searches must be free of errors. Beyond that, a transfer in or a manual transfer
    /// passes. A non-in automatic transfer also needs either full transfer or a refills count, a
    /// location id when IsLocationIdVisible is true, and an establishment when
    /// IsContactedPharmacyRequired is true. Example: transfer out, automatic, not full, with an
    /// empty refills count gives false.
    /// </summary>
    private bool OkCommandCanExecute()
    {
      return !(PharmacistSearchViewModel.HasErrors || EstablishmentSearchViewModel.HasErrors)
                && (!(!IsTransferIn && IsAutomaticTransfer)
                  || 
                   (
                        IsAutomaticTransfer
                        && (IsFullTransfer || !string.IsNullOrEmpty(NumberOfTransferredRefills)) 
                        && (!IsAutomaticTransfer || !IsLocationIdVisible || !string.IsNullOrEmpty(EstablishmentDisLocationId)) 
                        && (!IsAutomaticTransfer || !IsContactedPharmacyRequired || ContactedEstablishment != null)
                   ));
    }

    [ValidationErrorHandling]
    protected virtual void OkCommandExecute()
    {
      // NumberOfRxToTransfer is sent only when partial transfers are supported and the text
      // parses, so "3" gives 3 and "" or "abc" gives null. When partial transfers are not
      // supported, IsFullTransfer is forced to true and no refills count is sent.
      EventManager.Publish(new TransferPrescriptionEvent
      {
        TransferType = TransferType,
        TransferInType = TransferInType,
        ContactedEstablishment = ContactedEstablishment,
        EstablishmentFaxNumber = EstablishmentFaxNumber,
        EstablishmentDisLocationId = EstablishmentDisLocationId,
        ContactedPharmacist = ContactedPharmacist,
        NumberOfRxToTransfer = IsPartialTransferSupported && int.TryParse(NumberOfRxToTransfer, out int number) ? number : (int?)null,
        NumberOfTransferredRefills = IsPartialTransferSupported && IsAutomaticTransfer && !IsFullTransfer ? NumberOfTransferredRefills : null,
        IsFullTransfer = !IsPartialTransferSupported || (IsAutomaticTransfer && IsFullTransfer),
        IsAutomaticTransfer = IsAutomaticTransfer
      });
      // Resetting after publishing means the next time the popup opens it starts with empty
      // fields.
      ResetAll();
    }

    [ValidationErrorHandling]
    protected virtual void CancelCommandExecute()
    {
      // A null payload is how subscribers of TransferPrescriptionEvent are told that the transfer
      // was cancelled.
      EventManager.Publish<TransferPrescriptionEvent>(null);
      ResetAll();
    }

    /// <summary>
    /// Setting TransferType to None skips the configured-default branch in its setter. Setting
    /// IsAutomaticTransfer to false also clears the refills count.
    /// </summary>
    private void ResetAll()
    {
      TransferType = TransferType.None;
      TransferInType = TransferInType.None;
      EstablishmentSearchViewModel.SetSearchStringValue(string.Empty);
      ContactedEstablishment = null;
      PharmacistSearchViewModel.SetSearchStringValue(string.Empty);
      ContactedPharmacist = null;

      NumberOfRxToTransfer = null;
      EstablishmentDisLocationId = null;
      IsAutomaticTransfer = false;
      IsFullTransfer = false;
      NumberOfTransferredRefills = null;
      RaisePropertyChanged(string.Empty);
    }

    protected void OnEstablishmentSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
    {
      // A choice without a value is ignored, so the current selection stays unchanged.
      if (e.Choice == null || e.Choice.Value == null)
        return;

      // The selection is assigned after the search text is set. This way it survives even if the
      // text change reaches OnEstablishmentSearchStringChangingEvent, which clears the selection.
      var menuItem = (EstablishmentDataContract) e.Choice.Value;
      if (menuItem != null)
        EstablishmentSearchViewModel.SetSearchStringValue(menuItem.Name);

      ContactedEstablishment = menuItem;
    }

    /// <summary>
    /// Any edit to the search text drops the chosen establishment, which also blanks the address,
    /// phone and fax fields shown with it.
    /// </summary>
    protected void OnEstablishmentSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
    {
      ContactedEstablishment = null;
      OkCommand.RaiseCanExecuteChanged();
    }

    protected void OnPharmacistSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
    {
      if (e.Choice == null || e.Choice.Value == null)
        return;

      var device = (HealthProfessionalDataContract) e.Choice.Value;
      if (device != null)
      {
        // The search box shows the pharmacist's formatted name and licence, and the professional's
        // UniqueId is passed along with that text.
        PharmacistSearchViewModel.SetSearchStringValue(PrescriptionFormatter.GetStringFormattedPrescriberNameAndLicence(device), false, false, device.UniqueId);
        ContactedPharmacist = device;
      }
    }

    /// <summary>
    /// The ContactedPharmacist setter does not refresh OK, so the refresh is requested here.
    /// </summary>
    protected void OnPharmacistSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
    {
      ContactedPharmacist = null;
      OkCommand.RaiseCanExecuteChanged();
    }

    #endregion

    #region Properties

    public bool IsTransferIn
    {
      get { return TransferType == TransferType.In; }
    }

    public bool IsTransferOut
    {
      get { return TransferType == TransferType.Out; }
    }

    /// <summary>
    /// For Out, the setter reads DefaultTransferOutMode from configuration. AutomaticFullTransfer
    /// sets automatic and full; AutomaticTransferredRefills sets automatic only;
    /// ModifyTransfersBeforeSaving sets full only; any other value clears both.
    /// </summary>
    public TransferType TransferType
    {
      get { return _transferType; }
      set
      {
        _transferType = value;
        if (_transferType == TransferType.Out)
        {
          var defaultTransferOutMode = ViewModelFactory.ApplicationContext.GetConfiguration<DefaultTransferOutMode>(ConfigurationProperty.DefaultTransferOutMode);
          IsAutomaticTransfer = defaultTransferOutMode == DefaultTransferOutMode.AutomaticFullTransfer || defaultTransferOutMode == DefaultTransferOutMode.AutomaticTransferredRefills;
          IsFullTransfer = defaultTransferOutMode == DefaultTransferOutMode.AutomaticFullTransfer || defaultTransferOutMode == DefaultTransferOutMode.ModifyTransfersBeforeSaving;
        }
        RaisePropertyChanged(() => TransferType);
        // These derived properties depend on TransferType, so their bindings are notified here as
        // well.
        RaisePropertyChanged(() => IsTransferIn);
        RaisePropertyChanged(() => IsTransferOut);
        RaisePropertyChanged(() => IsPartialTransferSupported);
        RaisePropertyChanged(() => Header);
      }
    }

    public TransferInType TransferInType
    {
      get { return _transferInType; }
      set
      {
        _transferInType = value;
        RaisePropertyChanged(() => TransferInType);
        RaisePropertyChanged(() => Header);
      }
    }

    /// <summary>
    /// Every direction other than In, None included, shows the transfer-out header.
    /// </summary>
    public string Header
    {
      get
      {
        return IsTransferIn ? PrescriptionXferParametersViewModel_Text.TransferInHeader_Text : PrescriptionXferParametersViewModel_Text.TransferOutHeader_Text;
      }
    }

    public virtual EstablishmentDataContract ContactedEstablishment 
    {
      get { return _contactedEstablishment; }
      set
      {
        _contactedEstablishment = value;
        RaisePropertyChanged(() => ContactedEstablishment);
        // The address, city line, phone and fax fields are derived from the selection, so they are
        // refreshed whenever it changes.
        UpdateContactedEstablismentRelatedProperties();
        OkCommand.RaiseCanExecuteChanged();
      }
    }

    private void UpdateContactedEstablismentRelatedProperties()
    {
      if (ContactedEstablishment != null)
      {
        EstablishmentAddress = ContactedEstablishment.Address;
        // When the province is None its slot is left blank: City "X" and PostalCode "Y" give "X, ,
        // Y".
        EstablishmentCityProvincePostalCode = ContactedEstablishment.Province == EnumCanadaProvince.None
                                                ? string.Format("{0}, {1}, {2}", ContactedEstablishment.City, string.Empty, ContactedEstablishment.PostalCode)
                                                : string.Format("{0}, {1}, {2}", ContactedEstablishment.City, ContactedEstablishment.Province, ContactedEstablishment.PostalCode);
        EstablishmentPhoneNumber = ContactedEstablishment.PhoneNumber;
        EstablishmentFaxNumber = ContactedEstablishment.FaxNumber;
        return;
      }
      // A null establishment blanks the derived fields with empty strings rather than null.
      EstablishmentAddress = string.Empty;
      EstablishmentCityProvincePostalCode = string.Empty;
      EstablishmentPhoneNumber = string.Empty;
      EstablishmentFaxNumber = string.Empty;
    }

    public string EstablishmentAddress
    {
      get { return _establishmentAddress; }
      set
      {
        _establishmentAddress = value;
        RaisePropertyChanged(() => EstablishmentAddress);
      }
    }

    public string EstablishmentCityProvincePostalCode
    {
      get { return _establishmentCityProvincePostalCode; }
      set
      {
        _establishmentCityProvincePostalCode = value;
        RaisePropertyChanged(() => EstablishmentCityProvincePostalCode);
      }
    }

    public string EstablishmentPhoneNumber
    {
      // The raw number is stored as given. The getter adds the localized phone label and
      // formatting, and returns an empty string when no number is set.
      get { return string.IsNullOrEmpty(_establishmentPhoneNumber) ? string.Empty : string.Format("{0} {1}", PrescriptionXferParametersViewModel_Text.Phone, PhoneNumberFormatter.GetFormattedPhoneNumber(_establishmentPhoneNumber, true)); }
      set 
      {
        _establishmentPhoneNumber = value;
        RaisePropertyChanged(() => EstablishmentPhoneNumber);
      }
    }

    public string EstablishmentFaxNumber
    {
      get { return _establishmentFaxNumber; }
      set
      {
        _establishmentFaxNumber = value;
        RaisePropertyChanged(() => EstablishmentFaxNumber);
      }
    } 

    public string EstablishmentDisLocationId
    {
      get { return _establishmentDisLocationId; }
      set
      {
        _establishmentDisLocationId = value;
        RaisePropertyChanged(() => EstablishmentDisLocationId);
        // When IsLocationIdVisible is true, the location id is part of the OK rule, so each change
        // re-evaluates the button.
        OkCommand.RaiseCanExecuteChanged();
      }
    }
    /// <summary>
    /// Changing this property does not re-evaluate OK; the pharmacist search handlers request that
    /// themselves.
    /// </summary>
    public virtual HealthProfessionalDataContract ContactedPharmacist 
    {
      get { return _contactedPharmacist; }
      set 
      { 
        _contactedPharmacist = value;
        RaisePropertyChanged(() => ContactedPharmacist);
      }
    }

    public bool NumberOfRxToTransferIsEnabled
    {
      get { return _numberOfRxToTransferIsEnabled; }
      set
      {
        _numberOfRxToTransferIsEnabled = value;
        RaisePropertyChanged(() => NumberOfRxToTransferIsEnabled);
      }
    }

    public string NumberOfRxToTransfer
    {
      get { return _numberOfRxToTransfer; }
      set
      {
        _numberOfRxToTransfer = value;
        RaisePropertyChanged(() => NumberOfRxToTransfer);
      }
    }

    public bool IsAutomaticTransfer
    {
      get { return _isAutomaticTransfer; }
      set 
      {
        _isAutomaticTransfer = value;
        // Switching to manual discards any refills count, because that count only applies to
        // automatic partial transfers.
        if (!_isAutomaticTransfer) NumberOfTransferredRefills = null;
        RaisePropertyChanged(() => IsAutomaticTransfer);
        RaisePropertyChanged(() => IsNumberOfTransferredRefillsEnabled);
        OkCommand.RaiseCanExecuteChanged();
      }
    }

    public bool IsFullTransfer
    {
      get { return _isFullTransfer; }
      set 
      {
        _isFullTransfer = value;
        // A full transfer has no refills count, so the count is cleared when this is turned on.
        if (_isFullTransfer) NumberOfTransferredRefills = null;
        RaisePropertyChanged(() => IsFullTransfer);
        RaisePropertyChanged(() => IsNumberOfTransferredRefillsEnabled);
        OkCommand.RaiseCanExecuteChanged();
      }
    }

    public string NumberOfTransferredRefills
    {
      get { return _numberOfTransferredRefills; }
      set 
      {
        _numberOfTransferredRefills = value;
        RaisePropertyChanged(() => NumberOfTransferredRefills);
        OkCommand.RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// True only for an automatic, non-full transfer, which is the only case where
    /// OkCommandCanExecute and OkCommandExecute use the refills count.
    /// </summary>
    public bool IsNumberOfTransferredRefillsEnabled
    {
      get { return IsAutomaticTransfer && !IsFullTransfer; }
    }

    public virtual bool IsPartialTransferSupported
    {
      // False only for a transfer out while the Quebec DIS province is active. In that case OK
      // sends a full transfer with no Rx count or refills count.
      get { return !IsTransferOut || !ViewModelFactory.ApplicationContext.IsDisProvinceActivated<EnumCanadaProvince>(EnumCanadaProvince.Quebec); }
    }

    public virtual bool IsLocationIdVisible
    {
      // IsLocationIdVisible and IsContactedPharmacyRequired use the same Quebec DIS check, and
      // both feed the automatic-transfer branch of OkCommandCanExecute.
      get { return ViewModelFactory.ApplicationContext.IsDisProvinceActivated<EnumCanadaProvince>(EnumCanadaProvince.Quebec); }
    }

    public virtual bool IsContactedPharmacyRequired
    {
      get { return ViewModelFactory.ApplicationContext.IsDisProvinceActivated<EnumCanadaProvince>(EnumCanadaProvince.Quebec); }
    }

    #endregion
  }
}
