/*
 * Wraps one clinical-information item as a row of the dispensing-option grid and exposes its name,
 * type, compliance-pack details, note and last-change data for binding. The row is created first
 * and receives its Binding later through SetCurrentClinicalInformationItem. On first read,
 * OptionName, OptionType or Type fetch the matching CDM dispensing option from the parent grid
 * view model and cache it. SetCdmDispensingOption stores that option and recomputes whether it is
 * deactivated by the compliance-pack activation setting. Without a cached CDM option, the getters
 * fall back to values on the binding itself.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModel.Resources;
using Infrastructure.DataContract.Printing;

namespace Pharmacy.Presentation.ViewModel
{
    public class DispensingOptionGridViewItemModel : GridViewItemModel<ClinicalInformationItemDataContract>, IDispensingOptionGridViewItemModel
    {
        /// <summary>
        /// CDM option resolved lazily by the getters below; it stays null while no lookup has
        /// succeeded, so the lookup is retried on each read.
        /// </summary>
        private DispensingOptionDataContract _cdmDispensingOption;
        private bool _showNote = false;
        /// <summary>
        /// Set only through SetCdmDispensingOption, from the CompliancePackActivations
        /// configuration.
        /// </summary>
        private bool _dispensingOptionDeactivatedInCdm;
        #region Constructor

        /// <summary>
        /// The type's own name is handed to the base class.
        /// </summary>
        public DispensingOptionGridViewItemModel()
            : base(typeof(DispensingOptionGridViewItemModel).Name)
        {
        }

        public void Load()
        {

        }
        #endregion Constructor

        #region Properties
        public IDispensingOptionGridViewModel DispensingOptionGridViewModel { get; set; }

        /// <summary>
        /// Re-raises change notification for the displayed columns. OptionType, Type, TypeOrder and
        /// the compliance-pack properties are not included.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => IsFromCdm);
            RaisePropertyChanged(() => IsDefaultPackagingMethod);
            RaisePropertyChanged(() => OptionName);
            RaisePropertyChanged(() => Note);
            RaisePropertyChanged(() => LastUpdate);
            RaisePropertyChanged(() => Username);
            RaisePropertyChanged(() => ShowNote);
        }

        public string OptionName
        {
            get
            {
                //The GridViewItemModels are created first with Name property set at this point. Then the Binding property is set in SetCurrentDataEntryItem
                //Hence We will try to use CDM name the first time OptionName is called.
                if (_cdmDispensingOption == null)
                {
                    // The lookup runs only when the item code is present, its UniqueId is not
                    // Guid.Empty and the parent grid view model has been assigned. If
                    // GetDispensingOption returns null, the ReferenceEquals check in
                    // SetCdmDispensingOption leaves the cache null, and a later read tries again.
                    if (Binding.ItemCode != null)
                    {
                        if (!Binding.ItemCode.UniqueId.Equals(Guid.Empty) && DispensingOptionGridViewModel != null)
                        {
                            SetCdmDispensingOption(DispensingOptionGridViewModel.GetDispensingOption(Binding.ItemCode));
                        }
                    }
                }
                return _cdmDispensingOption != null ? _cdmDispensingOption.Name.Current : Binding.Name;
            }
        }

        public StandardDispensingOption? OptionType
        {
            get
            {
                //The GridViewItemModels are created first with Name property set at this point. Then the Binding property is set in SetCurrentDataEntryItem
                //Hence We will try to use CDM type the first time OptionType is called.
                if (_cdmDispensingOption == null)
                {
                    if (Binding.ItemCode != null)
                    {
                        if (!Binding.ItemCode.UniqueId.Equals(Guid.Empty) && DispensingOptionGridViewModel != null)
                        {
                            SetCdmDispensingOption(DispensingOptionGridViewModel.GetDispensingOption(Binding.ItemCode));
                        }
                    }
                }
                // Null until a CDM option has been resolved, even when the binding holds data.
                return _cdmDispensingOption?.StandardDispensingOption;
            }
        }

        /// <summary>
        /// Format, Template and PackagingType come only from a PharmacyCompliancePackDataContract
        /// binding and are null for any other binding type.
        /// </summary>
        public CompliancePackPrintingFormat? Format
        {
            get { return (Binding as PharmacyCompliancePackDataContract)?.PrintingFormat; }
        }

        public DataContractBase Template
        {
            get { return (Binding as PharmacyCompliancePackDataContract)?.PrintingTemplate; }
        }

        public long? PackagingType {
            get { return (Binding as PharmacyCompliancePackDataContract)?.PackagingType; }
        }

        public bool IsFromCdm
        {
            get
            {
                return Binding.IsFromCdm;
            }
        }

        public bool IsCompliancePack
        {
            get
            {
                // Tests the cached CDM option, not the binding, and starts no lookup itself. It
                // stays false until one of the lazy getters has filled the cache.
                return _cdmDispensingOption is CompliancePackDataContract;
            }
        }

        public bool IsDefaultPackagingMethod
        {
            get
            {
                var model = Binding as PharmacyCompliancePackDataContract;
                return model != null && model.IsDefaultOption;
            }
        }

        public DispensingOptionType Type
        {
            get
            {
                //The GridViewItemModels are created first with Name property set at this point. Then the Binding property is set in SetCurrentDataEntryItem
                //Hence We will try to use CDM type the first time Type is called.
                if (_cdmDispensingOption == null)
                {
                    if (Binding.ItemCode != null)
                    {
                        if (!Binding.ItemCode.UniqueId.Equals(Guid.Empty) && DispensingOptionGridViewModel != null)
                        {
                            SetCdmDispensingOption(DispensingOptionGridViewModel.GetDispensingOption(Binding.ItemCode));
                        }
                    }
                }
                if (_cdmDispensingOption != null)
                {
                    return _cdmDispensingOption.Type;
                }
                // Without a CDM option, a compliance-pack binding counts as PackagingMethod. Any
                // other binding is cast to PharmacyDispensingOptionDataContract, and the cast
                // throws if it is a different type.
                return Binding is PharmacyCompliancePackDataContract
                           ? DispensingOptionType.PackagingMethod
                           : ((PharmacyDispensingOptionDataContract)Binding).Type;
            }
        }

        /// <summary>
        /// Sort key derived from Type: SpecialCondition 4, PackagingMethod 3, Service 2,
        /// SubstitutionMethod 1, and 0 for any other value. Reading it can start the CDM lookup
        /// through Type.
        /// </summary>
        public int TypeOrder
        {
            get
            {
                switch (Type)
                {
                    case DispensingOptionType.SpecialCondition:
                        return 4;
                    case DispensingOptionType.PackagingMethod:
                        return 3;
                    case DispensingOptionType.Service:
                        return 2;
                    case DispensingOptionType.SubstitutionMethod:
                        return 1;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Maps Type to a resource string; values outside the four known cases show the Undefined
        /// text.
        /// </summary>
        public string LocalizedType
        {
            get
            {
                switch (Type)
                {
                    case DispensingOptionType.SpecialCondition:
                        return Resources.DispensingOptionGridViewItemModel.SpecialCondition;
                    case DispensingOptionType.PackagingMethod:
                        return Resources.DispensingOptionGridViewItemModel.PackagingMethod;
                    case DispensingOptionType.Service:
                        return Resources.DispensingOptionGridViewItemModel.Service;
                    case DispensingOptionType.SubstitutionMethod:
                        return Resources.DispensingOptionGridViewItemModel.SubstitutionMethod;
                    default:
                        return Resources.DispensingOptionGridViewItemModel.Undefined;
                }
            }
        }
        public NoteDataContract Note
        {
            get
            {
                return Binding.Note;
            }
            // Writes straight into the binding and raises the notification on every set, even when
            // the value is unchanged.
            set
            {
                Binding.Note = value;
                RaisePropertyChanged(() => Note);
            }
        }
        public DateTime? LastUpdate
        {
            // The binding's modification time is converted to local time for display.
            get { return Binding.Modification.ToLocalTime(); }
        }
        public string Username
        {
            get { return Binding.ModificationUserIdentifier.UserName; }
        }
        public bool ShowNote
        {
            get
            {
                return _showNote;
            }
            // Raises the notification only when the value actually changes.
            set
            {
                if (_showNote == value)
                    return;
                _showNote = value;
                RaisePropertyChanged(() => ShowNote);
            }
        }

        public bool DispensingOptionDeactivatedInCdm
        {
            get { return _dispensingOptionDeactivatedInCdm; }
            private set
            {
                if (_dispensingOptionDeactivatedInCdm == value)
                    return;
                _dispensingOptionDeactivatedInCdm = value;
                RaisePropertyChanged(() => DispensingOptionDeactivatedInCdm);
            }
        }

        #endregion

        #region Method's

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // After the base handling, OptionName is re-raised so that bound views read the name
            // again under the new culture.
            RaisePropertyChanged(() => OptionName);
        }

        /// <summary>
        /// For each displayed property, the dirty flag is handled under that property's name and a
        /// change notification is raised.
        /// </summary>
        public override void SetDirtyRow()
        {
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsDefaultPackagingMethod));
            RaisePropertyChanged(() => IsDefaultPackagingMethod);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsFromCdm));
            RaisePropertyChanged(() => IsFromCdm);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => OptionName));
            RaisePropertyChanged(() => Name);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Note));
            RaisePropertyChanged(() => Note);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => LastUpdate));
            RaisePropertyChanged(() => LastUpdate);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Username));
            RaisePropertyChanged(() => Username);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ShowNote));
            RaisePropertyChanged(() => ShowNote);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            // This row cannot be opened through navigation; any navigation that reaches it ends in
            // a RequestNavigateDeprecatedException.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void SetCurrentClinicalInformationItem(ClinicalInformationItemDataContract clinicalInformationItemDataContract)
        {
            // Dirty flags are cleared and the binding is swapped while Active is false and Loading
            // is true. Active and Loading are then restored in reverse order, so the new item is
            // loaded into a row that starts with no dirty flags.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            Binding = clinicalInformationItemDataContract;
            Active = true;
            Loading = false;
        }

        public override void AssignDataContext(ref ClinicalInformationItemDataContract dataContract)
        {
            // Hands the current binding back through the ref parameter.
            dataContract = Binding;
        }

        internal void SetCdmDispensingOption(DispensingOptionDataContract newValue)
        {
            // Only a different instance triggers work. Passing the same instance, or null while
            // nothing is cached, changes nothing. A new option recomputes
            // DispensingOptionDeactivatedInCdm: its standard dispensing option is checked against
            // the compliance-pack activation configuration, and the flag is true when that check
            // reports it not enabled.
            if (!ReferenceEquals(_cdmDispensingOption, newValue))
            {
                _cdmDispensingOption = newValue;
                
                StandardDispensingOption standardDispensingOption = _cdmDispensingOption.StandardDispensingOption;
                CompliancePackSupportedPrintingFormatsDataContract currentCompliancePackActivationsSetting =
                    ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(
                        ConfigurationProperty.CompliancePackActivations);
                DispensingOptionDeactivatedInCdm = !standardDispensingOption.IsCompliancePackStandardDispensingOptionEnabled(currentCompliancePackActivationsSetting);
            }
        }

        public override void SetCurrentModel(ClinicalInformationItemDataContract model)
        {
            // Entry point used by the base class; it delegates so that the
            // Active/Loading/dirty-flag sequence is applied.
            SetCurrentClinicalInformationItem(model);
        }

        #endregion Helpers
    }
}
