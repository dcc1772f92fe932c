/*
 * Patient-file version of the dispensing-options grid, centred on the compliance-pack fee choice.
 * SelectedFeeOption is worked out from which compliance-pack dispensing options are present in
 * Binding. Setting it removes the competing rule option and asks the controller for the possible
 * options. The callback then adds the matching option and calls SetSelectedFeeOption, which raises
 * notifications, marks the property dirty and refreshes the patient header.
 * SetCurrentClinicalInformation loads an encounter's state while Loading is true, which stops
 * header refreshes during the load. The preparation-fee text comes from the patient's first group
 * when that group defines both a fee and a fee type, and from configuration otherwise.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Data;
    using Infrastructure.Common.Exception;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Microsoft.Practices.Prism.ViewModel;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Controller.Params;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModel.Resources;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;

    [TypeConverter(typeof(ViewModelConverter<PatientDispensingOptionGridViewModel, IPatientDispensingOptionGridViewModel>))]
    public class PatientDispensingOptionGridViewModel : DispensingOptionsGridViewModel, IPatientDispensingOptionGridViewModel
    {
        #region Field
        /// <summary>
        /// Localized labels that say where the preparation fee in PreparationFeeString comes from:
        /// the configured parameter, or the patient group.
        /// </summary>
        private readonly SoftwareLanguageDictionary _rule25ParameterText;
        private readonly SoftwareLanguageDictionary _rule25GroupText;
        /// <summary>
        /// Backing value for SelectedFeeOption; the getter overwrites it from Binding on every
        /// read.
        /// </summary>
        private DispensingOptionFees? _selectedFeeOption;
        private decimal? _compliancePackPreparationFee;
        private CompliancePackPreparationFeeType? _compliancePackPreparationFeeTypeValue;
        #endregion

        #region Constructor
        public PatientDispensingOptionGridViewModel(Func<Controller.IDispenseOptionController> controller, Func<Controller.IDispensingOptionSearchAutoCompleteProviderController> dispensingSearchController)
            : base(controller, dispensingSearchController)
        {
            _rule25ParameterText = SoftwareLanguageDictionary.GetLocalizedMessage(DispensingOptionPatientGridViewModel.ResourceManager, "CompliancePackFeeParameter_Text");
            _rule25GroupText = SoftwareLanguageDictionary.GetLocalizedMessage(DispensingOptionPatientGridViewModel.ResourceManager, "CompliancePackFeeGroup_Text");
        }
        #endregion

        #region Property
        protected override Type ViewModelType => typeof(PatientDispensingOptionGridViewModel);
        #endregion

        #region Public Method
        /// <summary>
        /// Every navigation request is accepted as targeting this view model.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            return true;
        }

        /// <summary>
        /// Reaching this view model by navigation is refused: the exception carries the type and
        /// the request type name.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override void OnValueChanged()
        {
            RefreshPatientHeader();
        }

        /// <summary>
        /// The header is not refreshed while Loading is set, so each property assigned in
        /// SetCurrentClinicalInformation does not trigger its own refresh.
        /// </summary>
        private void RefreshPatientHeader()
        {
            if (PatientComposite != null && !Loading)
            {
                PatientComposite.RefreshPatientHeader(false);
            }
        }

        /// <summary>
        /// The fee option is derived from Binding, so it is re-announced whenever the base class
        /// rebuilds that list.
        /// </summary>
        public override void OnBindingListChanged()
        {
            base.OnBindingListChanged();
            RaisePropertyChanged(() => SelectedFeeOption);
        }

        #endregion

        #region Fee
        /// <summary>
        /// Getter: outside packaging the result is NoFee; in packaging with neither option it is
        /// None. If both the Rule24 and additional-fee options are present, the additional-fee
        /// check runs last and wins, giving Rule25 or Rule25FeeAtPatientFile.
        /// </summary>
        public virtual DispensingOptionFees SelectedFeeOption
        {
            get
            {
                if (IsPackaging)
                {
                    _selectedFeeOption = DispensingOptionFees.None;

                    if (Binding.Cast<DispensingOptionGridViewItemModel>().Any(item => item.OptionType == StandardDispensingOption.CompliancePackageDispensingRule24))
                    {
                        _selectedFeeOption = DispensingOptionFees.Rule24;
                    }

                    if (Binding.Cast<DispensingOptionGridViewItemModel>().Any(item => item.OptionType == StandardDispensingOption.CompliancePackageDispensingWithAdditionalFee))
                    {
                        _selectedFeeOption = IsCompliancePackPreparationFeeAtPatientFile ? DispensingOptionFees.Rule25FeeAtPatientFile : DispensingOptionFees.Rule25;
                    }
                }
                else
                {
                    _selectedFeeOption = DispensingOptionFees.NoFee;
                }

                return _selectedFeeOption.Value;
            }
            // Setter: None removes both options at once. Rule24 and Rule25 remove the other rule's
            // option, and the selection is only applied later in DispensingOptionFeeCallback, once
            // the controller returns the possible options.
            set
            {
                switch (value)
                {
                    case DispensingOptionFees.None:
                        DeleteDispensingOption(StandardDispensingOption.CompliancePackageDispensingRule24);
                        DeleteDispensingOption(StandardDispensingOption.CompliancePackageDispensingWithAdditionalFee);
                        SetSelectedFeeOption(value);
                        break;

                    case DispensingOptionFees.Rule24:
                        DeleteDispensingOption(StandardDispensingOption.CompliancePackageDispensingWithAdditionalFee);
                        Controller().ReadAllPossibleDispensingOptions(StandardDispensingOption.CompliancePackageDispensingRule24, readAllDispensingOptionResult => DispensingOptionFeeCallback(readAllDispensingOptionResult, value));
                        break;

                    case DispensingOptionFees.Rule25FeeAtPatientFile:
                    case DispensingOptionFees.Rule25:
                        DeleteDispensingOption(StandardDispensingOption.CompliancePackageDispensingRule24);
                        Controller().ReadAllPossibleDispensingOptions(StandardDispensingOption.CompliancePackageDispensingWithAdditionalFee, readAllDispensingOptionResult => DispensingOptionFeeCallback(readAllDispensingOptionResult, value));
                        break;
                }

                // Set right away, before the callback runs, so the getter can tell
                // Rule25FeeAtPatientFile apart from Rule25.
                IsCompliancePackPreparationFeeAtPatientFile = value == DispensingOptionFees.Rule25FeeAtPatientFile;
            }
        }

        public bool IsCompliancePackPreparationFeeAtPatientFile { get; private set; }

        /// <summary>
        /// Adds the first returned option whose standard option matches the one requested, then
        /// maps the request back to a fee. A Rule24 request gives Rule24, an additional-fee request
        /// keeps the value the setter passed, and any other request gives None.
        /// </summary>
        private void DispensingOptionFeeCallback(ReadAllDispensingOptionResult input, DispensingOptionFees dispensingOptionFees)
        {
            var target = input.AllDispensingOption.Where(item => item.StandardDispensingOption == input.Param.DispensingOption);

            AddDispensingOption(target.FirstOrDefault());

            var optionFees = DispensingOptionFees.None;
            switch (input.Param.DispensingOption)
            {
                case StandardDispensingOption.CompliancePackageDispensingRule24:
                    optionFees = DispensingOptionFees.Rule24;
                    break;

                case StandardDispensingOption.CompliancePackageDispensingWithAdditionalFee:
                    optionFees = dispensingOptionFees;
                    break;
            }

            SetSelectedFeeOption(optionFees);
        }

        /// <summary>
        /// Order: notify the fee and its dependent visibility, mark the property dirty, then
        /// refresh the patient header.
        /// </summary>
        private void SetSelectedFeeOption(DispensingOptionFees optionFees)
        {
            _selectedFeeOption = optionFees;
            RaisePropertyChanged(() => SelectedFeeOption);
            RaisePropertyChanged(() => IsCompliancePackPreparationFeeRequiredFieldVisible);
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SelectedFeeOption));

            OnValueChanged();
        }

        /// <summary>
        /// Builds the label, a newline, then "$", the amount and the localized fee-type sentence.
        /// With "0.00##" a fee of 12.5 shows as "12.50" and 3.14159 as "3.1416".
        /// </summary>
        public string PreparationFeeString
        {
            get
            {
                var feeText = string.Empty;
                var fee = 0.00M;
                var feeType = CompliancePackPreparationFeeType.PerMonth;
                var customFee = this.ViewModelFactory.ApplicationContext.ActivePatient?.FirstPatientGroup();
                // The group values are used only when the group has both a fee and a fee type;
                // otherwise both come from the CompliancePackFee configuration.
                if (customFee != null && customFee.CompliancePackPreparationFee.HasValue && customFee.CompliancePackPreparationFeeType.HasValue)
                {
                    feeText = _rule25GroupText.LocalisedString;
                    fee = this.ViewModelFactory.ApplicationContext.ActivePatient.FirstPatientGroup().CompliancePackPreparationFee.Value;
                    feeType = this.ViewModelFactory.ApplicationContext.ActivePatient.FirstPatientGroup().CompliancePackPreparationFeeType.Value;
                }
                else
                {
                    feeText = _rule25ParameterText.LocalisedString;
                    var compliancePackFee = this.ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackFeeDataContract>(ConfigurationProperty.CompliancePackFee);
                    fee = compliancePackFee.CompliancePackPreparationFee;
                    feeType = compliancePackFee.CompliancePackPreparationFeeType;
                }

                return $"{feeText}\n$" +
                        $"{fee.ToString("0.00##")} " +
                        $"{feeType.GetLocalizedTextForSentence()}";
            }
        }

        /// <summary>
        /// Shown only while required fields are visible and the fee is kept at the patient file.
        /// </summary>
        public bool IsCompliancePackPreparationFeeRequiredFieldVisible => IsRequiredFieldVisible && (SelectedFeeOption == DispensingOptionFees.Rule25FeeAtPatientFile);

        /// <summary>
        /// Hides the base property so that setting it also re-raises the dependent visibility. A
        /// set made through a base-typed reference reaches the base setter and skips that
        /// notification.
        /// </summary>
        public new bool IsRequiredFieldVisible
        {
            get => base.IsRequiredFieldVisible;
            set
            {
                base.IsRequiredFieldVisible = value;
                RefreshRequiredField();
            }
        }

        private void RefreshRequiredField()
        {
            RaisePropertyChanged(() => IsCompliancePackPreparationFeeRequiredFieldVisible);
        }

        public ObservableConcurrentCollection<EnumViewModel<CompliancePackPreparationFeeType>> CompliancePackPreparationFeeTypeList => EnumViewModel<CompliancePackPreparationFeeType>.GetItems();

        public decimal? CompliancePackPreparationFee
        {
            get => _compliancePackPreparationFee;
            set
            {
                // Notifications and dirty marking happen only on a real change; nullable
                // comparison treats null to null as no change.
                if (_compliancePackPreparationFee != value)
                {
                    _compliancePackPreparationFee = value;
                    RaisePropertyChanged(() => CompliancePackPreparationFee);
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CompliancePackPreparationFee));
                }
            }
        }

        public CompliancePackPreparationFeeType? CompliancePackPreparationFeeTypeValue
        {
            get => _compliancePackPreparationFeeTypeValue;
            set
            {
                if (_compliancePackPreparationFeeTypeValue != value)
                {
                    _compliancePackPreparationFeeTypeValue = value;
                    RaisePropertyChanged(() => CompliancePackPreparationFeeTypeValue);
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CompliancePackPreparationFeeTypeValue));
                }
            }
        }
        #endregion

        #region Encounter specific 
        public IPatientDetailCompositeViewModel PatientComposite { get; set; }

        #endregion

        #region Multilingual

        /// <summary>
        /// After the base refresh, list texts are rebuilt through their converters and the fee
        /// string is re-announced, because its label and fee-type sentence are localized.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsPackaging);

            RefreshLocalizationForCompliancePack(CompliancePackTypeList, DispensingOptionConverter);
            EnumViewModel<StandardDispensingOption>.RefreshLocalization(BrandList, DispensingOptionConverter);
            EnumViewModel<CompliancePackPrintingFormat>.RefreshLocalization(CompliancePackFormatList, PrintingFormatConverter);

            RaisePropertyChanged(() => PreparationFeeString);
        }

        private void RefreshLocalizationForCompliancePack(IEnumerable<CompliancePackTypeModel> enumCollection, IValueConverter converter)
        {
            foreach (var item in enumCollection)
            {
                // The converter is given the item's value with no parameter and a null culture.
                item.Text = (string)converter.Convert(item.Value, typeof(string), null, null);
            }
        }

        #endregion

        #region Save / CM Events
        /// <summary>
        /// The editor is hidden before the base save runs.
        /// </summary>
        public override void DoSave(ClinicalInformationItemDataContract[] contracts, bool isNewOne)
        {
            IsShowEditor = false;

            base.DoSave(contracts, isNewOne);
        }

        /// <summary>
        /// Selections are initialized before the data contract is created from them.
        /// </summary>
        public override void DoAddCustomizedOptions()
        {
            InitializeSelectedCompliancePackTypeFormatAndPackagingType();
            InitializeSelectedBrand();
            DoCreateDataContractCommand();
        }

        #endregion

        #region Previous encounter data

        /// <summary>
        /// Loads a previous encounter's dispensing state. Active is false and Loading is true while
        /// it runs, and both are restored at the end.
        /// </summary>
        public override void SetCurrentClinicalInformation(ClinicalInformationItemDataContract[] clinicalInformationItems, bool includeInCompliancePack, bool excludeInCompliancePack, bool isDispensingOptionSourceFromPrescription, ClinicalInformationItemDataContract[] patientClinicalInformationItems, bool isCompliancePackPreparationFeeAtPatientFile, decimal? compliancePackPreparationFee, CompliancePackPreparationFeeType? compliancePackPreparationFeeType)
        {
            Active = false;
            Loading = true;

            // Dirty flags are cleared before the incoming values are assigned.
            ClearDirtyFlags();

            IncludeInCompliancePack = includeInCompliancePack;
            ExcludeInCompliancePack = excludeInCompliancePack;
            IsDispensingOptionSourceFromPrescription = isDispensingOptionSourceFromPrescription;
            // A null list becomes a single empty contract, so later code always gets at least one
            // item.
            PatientClinicalInformationDataContracts = patientClinicalInformationItems ?? (new[] { new ClinicalInformationItemDataContract() });

            CompliancePackPreparationFee = compliancePackPreparationFee;
            CompliancePackPreparationFeeTypeValue = compliancePackPreparationFeeType;
            // The fee counts as kept at the patient file when the flag says so, or when both a fee
            // and a fee type were passed. For example, flag false, fee 10 and type PerMonth gives
            // true, but a fee with no type gives false.
            IsCompliancePackPreparationFeeAtPatientFile = isCompliancePackPreparationFeeAtPatientFile || (compliancePackPreparationFee.HasValue && compliancePackPreparationFeeType.HasValue);

            AssignCollection(clinicalInformationItems ?? (new[] { new ClinicalInformationItemDataContract() }));

            // Clearing the cache makes the next read recompute the fee option from the newly
            // assigned collection.
            _selectedFeeOption = null;
            RaisePropertyChanged(() => SelectedFeeOption);
            RaisePropertyChanged(() => DispensingOptionBinding);
            RaisePropertyChanged(() => PreparationFeeString);

            IsShowEditor = false;

            LoadTemplateList();
            InitializeSelectedBrand();

            // For PresentOptions which are both need to add to clinicalInformation and to patient file,need to add it into DispensingOptionBinding
            InitializeDetailView(new ClinicalInformationItemDataContract() { ItemCode = new Infrastructure.DataContract.DataContractBase() }, true, false);

            Active = true;
            Loading = false;
        }

        #endregion

        #region Private Method

        protected override void SelectedCompliancePackTypeOrBrandChanging(EnumViewModel<StandardDispensingOption> oldDispensingOption, EnumViewModel<StandardDispensingOption> newDispensingOption)
        {
            base.SelectedCompliancePackTypeOrBrandChanging(oldDispensingOption, newDispensingOption);

            // Choosing no compliance pack also drops the patient-file fee choice and hides its
            // required-field marker.
            if (newDispensingOption.Value == StandardDispensingOption.None)
            {
                IsCompliancePackPreparationFeeAtPatientFile = false;
                RaisePropertyChanged(() => IsCompliancePackPreparationFeeRequiredFieldVisible);
            }
        }

        #endregion
    }
}
