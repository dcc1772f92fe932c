namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using Helpers;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Helper;
    using Infrastructure.DataContract.Printing;
    using Infrastructure.WPF;
    using Infrastructure.WPF.ViewModelService.Event;
    using Infrastructure.WPF.ViewModelService.Validation;
    using Unity;
    using Pharmacy.DataContract.Group;

    using static Pharmacy.Presentation.Container.Event.Prescription.GroupBatchSendToDispenserParametersViewModelEvent;
    using Pharmacy.Presentation.Container.Interface;
    using Converter;

    using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.Prescription.Interface;

    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.Container;
    using Infrastructure.WPF.ViewModelService.DirtyFlag;
    using Pharmacy.Presentation.ViewModel;

    /// <summary>
    /// ViewModel for GroupBatchSendToDispenserParametersViewModel
    /// Allow to fill required parameters before sending group to Dispenser device
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<GroupBatchSendToDispenserParametersViewModel, IGroupBatchSendToDispenserParametersViewModel>))]
    public class GroupBatchSendToDispenserParametersViewModel : ContainerViewModel, IGroupBatchSendToDispenserParametersViewModel
    {
        private const int NumberOfDaysDefaultValue = 7;

        private readonly ObservableConcurrentCollection<EnumViewModel<SupportedSynMedPackagingType>> _deviceOptionsList =
            new ObservableConcurrentCollection<EnumViewModel<SupportedSynMedPackagingType>>();

        private readonly Lazy<IPrescriptionDispenserController> _controller;

        private Guid? _selectedDispenser;
        private SupportedSynMedPackagingType _selectedDispenserOption;
        private int? _numberOfDays;
        private DateTime? _packagingStartDate;

        private bool _includeDeferredRx;

        private List<EnumViewModel<SupportedSynMedPackagingType>> _alldeviceOptionsList;

        /// <summary>
        ///     Gets the Prescription Dispenser Controller
        /// </summary>
        private IPrescriptionDispenserController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupBatchSendToDispenserParametersViewModel"/> class.
        /// </summary>
        /// <param name="controller">Prescription Dispenser Controller</param>
        public GroupBatchSendToDispenserParametersViewModel(Func<IPrescriptionDispenserController> controller)
            : base(typeof(GroupBatchSendToDispenserParametersViewModel).Name)
        {
            _controller = new Lazy<IPrescriptionDispenserController>(controller);
            // The defaults are applied in the constructor, which already calls the controller
            // through DispenserList. The factory is invoked here on first access.
            SetDefaultValues();
        }

        /// <summary>
        /// Actions to execute when Set Default Values
        /// </summary>
        private void SetDefaultValues()
        {
            // Picks the first device the controller returns, or null when there is none. Setting
            // SelectedDispenser also rebuilds the option list and resets SelectedDispenserOption
            // to 0, so no option needs to be set here.
            SelectedDispenser = DispenserList.Any()
                                    ? DispenserList.First().UniqueId
                                    : (Guid?)null;

            NumberOfDays = NumberOfDaysDefaultValue;
            PackagingStartDate = DateTime.Now.Date;

            IncludeDeferredRx = false;
        }

        /// <summary>
        /// Gets Dispenser list of select device, display as all device list in view
        /// </summary>
        public ReadOnlyCollection<DeviceDataContract> DispenserList
        {
            // Each read calls Controller.ReadDevices again and rebuilds the filter from the
            // current configuration. IsPackagingVisible, NoDispenserAvailable and the mandatory
            // check all go through this getter, so each evaluation queries the devices anew.
            get
            {
                var deviceTypeFilter = new List<DeviceType>();

                if (ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation).HasFlag(OnDemandService.CondensedMedicationLabel))
                {
                    deviceTypeFilter.Add(DeviceType.CondensedMedicationLabel);
                }

                if (ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations).CompliancePackSupportedPrintingFormats.Any(cp => cp.Type == CompliancePackPrintingType.SynMed))
                {
                    deviceTypeFilter.Add(DeviceType.SynMed);
                }

                // Pouch dispensers are always requested. The other two device types are only
                // requested when their feature is activated in the configuration.
                deviceTypeFilter.Add(DeviceType.Pacmed);

                var dispensers = Controller.ReadDevices(new DeviceReadParamDataContract
                                                        {
                                                            DeviceTypes = deviceTypeFilter.ToArray()
                                                        });

                // A null result from the controller is turned into an empty list, so callers can
                // use Any and Count without a null check.
                return dispensers != null
                           ? dispensers.ToList().AsReadOnly()
                           : new List<DeviceDataContract>().AsReadOnly();
            }
        }

        /// <summary>
        /// Gets or sets Selected Dispenser
        /// </summary>
        public Guid? SelectedDispenser
        {
            get
            {
                return _selectedDispenser;
            }

            set
            {
                _selectedDispenser = value;

                RaisePropertyChanged(() => SelectedDispenser);
                RaisePropertyChanged(() => IsPackagingVisible);

                CheckIsAllMandatoryInfoFilledOut();
                // UpdateOptionList runs after the mandatory check and sets SelectedDispenserOption
                // to 0, which runs the check again. Any option chosen before a change of dispenser
                // is lost.
                UpdateOptionList();
            }
        }

        /// <summary>
        /// Gets or sets Selected Dispenser Option
        /// </summary>
        public SupportedSynMedPackagingType SelectedDispenserOption
        {
            get
            {
                return _selectedDispenserOption;
            }
            set
            {
                _selectedDispenserOption = value;

                RaisePropertyChanged(() => SelectedDispenserOption);

                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Gets or sets number of days is representing how many days we add into dispenser CM.
        /// </summary>
        public int? NumberOfDays
        {
            get
            {
                return _numberOfDays;
            }
            set
            {
                _numberOfDays = value;
                RaisePropertyChanged(() => NumberOfDays);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        ///     Gets or Sets Packaging Start Date
        /// </summary>
        public DateTime? PackagingStartDate
        {
            get
            {
                // The time part is dropped on read, so bindings and the returned parameters only
                // ever see midnight of the chosen day.
                return !_packagingStartDate.HasValue ? null : new DateTime?(_packagingStartDate.Value.Date);
            }

            set
            {
                _packagingStartDate = value;
                RaisePropertyChanged(() => PackagingStartDate);

                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Gets whether a device is supported or not
        /// </summary>
        public bool NoDispenserAvailable
        {
            get
            {
                return DispenserList.Count == 0;
            }
        }

        /// <summary>
        /// Gets Device Options List for select device, display as all option list in view
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<SupportedSynMedPackagingType>> DeviceOptionsList
        {
            get
            {
                return _deviceOptionsList;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include deferred rx in this batch send to dispenser request
        /// </summary>
        public bool IncludeDeferredRx
        {
            get
            {
                return _includeDeferredRx;
            }

            set
            {
                _includeDeferredRx = value;

                RaisePropertyChanged(() => IncludeDeferredRx);
            }
        }

        /// <summary>
        /// Gets all CompliancePack PackagingType List
        /// </summary>
        private IEnumerable<EnumViewModel<SupportedSynMedPackagingType>> AllCompliancePackPackagingTypeList
        {
            get
            {
                var converter = new SupportedSynMedPackagingTypeConverter();

                // The result is cached on first use and never rebuilt. The 0 value is left out
                // here because UpdateOptionList adds None itself, with text localized for the
                // current culture.
                return _alldeviceOptionsList ?? (_alldeviceOptionsList = EnumViewModel<SupportedSynMedPackagingType>.GetItems(converter)
                           .Where(pt => pt.Value != 0)
                           .OrderByDescending(packagingType => packagingType.Value)
                           .ThenBy(packagingType => packagingType.Text)
                           .ToList());
            }
        }

        /// <summary>
        /// Refresh the dispenser and the option list
        /// </summary>
        /// <param name="parameters">The parameters for the dispenser</param>
        private void Load(DisplayBatchSendToDispenserParamDataContract parameters)
        {
            if (parameters != null && parameters.IsModification)
            {
                // The order matters: the dispenser must be set before SelectedDispenserOption,
                // because setting the dispenser resets the option to 0. If these lines were
                // swapped, the saved option would be overwritten.
                SelectedDispenser = parameters.Dispenser.UniqueId;
                NumberOfDays = parameters.NumberOfDays;
                PackagingStartDate = parameters.PackagingStartDate;
                // A missing packaging type becomes the enum default, 0.
                SelectedDispenserOption = parameters.DevicePackagingType.GetValueOrDefault();
                IncludeDeferredRx = parameters.IncludeDeferredRx;
            }
            else
            {
                SetDefaultValues();
            }
        }

        /// <summary>
        /// Refresh the language
        /// </summary>
        /// <param name="culture">Culture information</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // The date is raised again so its displayed format follows the new culture.
            RaisePropertyChanged(() => PackagingStartDate);
        }

        /// <summary>
        /// Initializes viewmodel with the specified data
        /// </summary>
        /// <param name="dataContract">data contract to use for initialization</param>
        /// <returns>
        /// True on successful load, false otherwise
        /// </returns>
        public bool SetGroupBatchSendToDispenserParametersData(DisplayBatchSendToDispenserParamDataContract dataContract)
        {
            // Active is false and Loading is true while the fields are loaded, so the setter side
            // effects run under the loading state. Dirty flags are cleared before the load.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            Load(dataContract);

            Active = true;
            Loading = false;

            // This always returns true; a failure would surface as an exception from Load.
            return true;
        }

        /// <summary>
        /// Gets whether all mandatory fields are filled
        /// </summary>
        /// <returns>True if all mandatory fields are filled</returns>
        public bool GetIsAllMandatoryInfoFilledOut()
        {
            return IsAllMandatoryInfoFilledOut;
        }

        /// <summary>
        /// Sets whether the icon for required fields should be visible
        /// </summary>
        /// <param name="parameter">Sets visibility</param>
        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool parameter)
        {
            IsRequiredFieldVisible = parameter;
        }

        /// <summary>
        /// Refresh SendToDispenser Parameters
        /// </summary>
        /// <returns>Return a BatchSendToDispenserParamDataContract</returns>
        public DisplayBatchSendToDispenserParamDataContract RefreshGroupGetSendToDispenserParameters()
        {
            var parametersDataContract = new DisplayBatchSendToDispenserParamDataContract
                                               {
                                                   Dispenser = DispenserList.Any() ? DispenserList.FirstOrDefault(dl => dl.UniqueId == SelectedDispenser) : null,
                                                   NumberOfDays = NumberOfDays,
                                                   PackagingStartDate = PackagingStartDate,
                                                   DevicePackagingType = SelectedDispenserOption,
                                                   IncludeDeferredRx = IncludeDeferredRx
                                               };

            return parametersDataContract;
        }

        /// <summary>
        /// Validates the packaging start date and publishes whether all mandatory informations are ok.
        /// </summary>
        protected void CheckIsAllMandatoryInfoFilledOut()
        {
            // Packaging Date must not be in the past
            RemoveError("PackagingStartDate");
            // A missing date counts as an error as well as a past one. Only the date part is
            // compared, so today is accepted at any time of day, while yesterday is rejected.
            if (!PackagingStartDate.HasValue || PackagingStartDate.Value.Date < DateTime.Now.Date)
            {
                AddError("PackagingStartDate", Resources.GroupBatchSendToDispenserParametersViewModel.DispenserPackagingStartDatePassed);
            }

            // The event is published on every change of a mandatory field, so listeners get the
            // current overall state and not a delta.
            Raise(new PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
        }

        /// <summary>
        /// Gets if all mandatory informations is ok.
        /// </summary>
        protected bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                // The packaging option is only mandatory when the selected device is a
                // SynMed; for other devices a value of 0 passes. The date
                // check repeats the rule in CheckIsAllMandatoryInfoFilledOut, so a date that was
                // valid when set becomes invalid once midnight passes, even without a new edit.
                return SelectedDispenser != null && SelectedDispenser != Guid.Empty
                       && (!IsPackagingVisible || SelectedDispenserOption != 0)
                       && NumberOfDays != null
                       && PackagingStartDate != null
                       && PackagingStartDate.Value.Date >= DateTime.Now.Date;
            }
        }

        /// <summary>
        /// Indicates if Packaging Option visible
        /// </summary>
        public bool IsPackagingVisible
        {
            get
            {
                var dispenser = DispenserList.Any() ? DispenserList.FirstOrDefault(dl => dl.UniqueId == SelectedDispenser) : null;

                return dispenser != null && dispenser.GetDispenserType() == DeviceType.SynMed;
            }
        }

        /// <summary>
        /// Represents whether the required field icon is visible
        /// </summary>
        public bool IsRequiredFieldVisible
        {
            get
            {
                return base.IsRequiredFieldVisible;
            }
            set
            {
                base.IsRequiredFieldVisible = value;
                RaisePropertyChanged(() => IsRequiredFieldVisible);
            }
        }

        /// <summary>
        /// Returns true if the SupportedSynMedPackagingType option is supported
        /// </summary>
        /// <param name="format">the SupportedSynMedPackagingType</param>
        /// <returns>if supportedSynMedPackagingType supported</returns>
        private bool IsOptionSupported(SupportedSynMedPackagingType format)
        {
            // This uses a bitwise subset test: the format is supported only when every bit of
            // format is set in SupportedPackagingFormat. For example, a mask of 0b0110 supports
            // 0b0100 but not 0b0101.
            return ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations).CompliancePackSupportedPrintingFormats.Exists(cp => cp.Type == CompliancePackPrintingType.SynMed
                                                     && ((cp.SupportedPackagingFormat & format) == format));
        }

        /// <summary>
        /// Update Dispense Option depending on selected Dispenser
        /// </summary>
        private void UpdateOptionList()
        {
            DeviceOptionsList.Clear();

            // Only the None entry is localized with the active culture at this point. The other
            // entries keep the text produced when the list was cached.
            var languageCode = new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName);
            var deviceOptionsList =
                    new ObservableConcurrentCollection<EnumViewModel<SupportedSynMedPackagingType>>
                        {
                            new EnumViewModel<SupportedSynMedPackagingType>
                                {
                                    Value = SupportedSynMedPackagingType.None,
                                    Text =
                                        EnumHelper.GetLocalizedText(
                                            SupportedSynMedPackagingType.None,
                                            languageCode)
                                }
                        };

            // This re-sorts the options ascending by value, which overrides the descending order
            // of the cached list. None always stays first.
            deviceOptionsList.AddRange(AllCompliancePackPackagingTypeList.Where(d => IsOptionSupported(d.Value)).OrderBy(format => format.Value));

            DeviceOptionsList.AddRange(deviceOptionsList);

            SelectedDispenserOption = 0;
        }

        /// <summary>
        /// On Navigation Request
        /// </summary>
        /// <param name="requestType">Navigation Request Type</param>
        /// <param name="parameterCollection">ViewParameterCollection to include in the navigation</param>
        /// <returns>IS it, can be navigated to ?</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // This view model is not reached through request navigation, so both navigation
            // overrides throw.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Asynchronous navigation event called after all confirmations is succeeded
        /// </summary>
        /// <param name="requestType">Type of the navigation request</param>
        /// <param name="parameterCollection">ViewParameterCollection to include in the navigation</param>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
    }

    /// <summary>
    /// Combobox for Pillbox selection
    /// </summary>
    public class ComboPillbox
    {
        /// <summary>
        /// Gets or sets the Text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the Value
        /// </summary>
        public Guid Value { get; set; }
    }
}
