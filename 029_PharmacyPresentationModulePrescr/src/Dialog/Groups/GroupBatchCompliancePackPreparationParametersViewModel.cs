/*
 * View model for a group batch compliance pack preparation print dialog, holding the start date,
 * administration type, cell layout, Rx sorting, patient name format and print flags.
 * SetGroupBatchCompliancePackPreparationParametersData fills these either from a modification
 * contract or from defaults and application configuration.
 * RefreshGroupGetCompliancePackPreparationParameters packs the current values into a new contract.
 * Changing the administration type re-evaluates the selected cell layout and whether its combobox
 * is enabled. Changing the start date publishes an event telling listeners whether the mandatory
 * information, which is only the start date, is present.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing;
using Infrastructure.DataContract.CDM.Enum;
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Dialog.Groups
{
    [TypeConverter(typeof(ViewModelConverter<GroupBatchCompliancePackPreparationParametersViewModel, IGroupBatchCompliancePackPreparationParametersViewModel>))]
    public class GroupBatchCompliancePackPreparationParametersViewModel : ContainerViewModel, IGroupBatchCompliancePackPreparationParametersViewModel
    {
        #region Fields

        /// <summary>
        /// A null start date means the mandatory information is missing, which
        /// IsAllMandatoryInfoFilledOut reports as false.
        /// </summary>
        private DateTime? _startDate;
        private AdministrationType? _selectedAdministrationType;
        private Helpers.ObservableConcurrentCollection<EnumViewModel<AdministrationType>> _compliancePackAdministrationTypeList;
        private Helpers.ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> _cellsDispositionTypeList;
        /// <summary>
        /// Backs SelectedCellsDispositionType and holds the enum's default value until a value is
        /// assigned.
        /// </summary>
        private CompliancePackCellsDispositionType _selectedCellLayout;
        private Helpers.ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> _rxSortingList;
        private RxSortingOrder _selectedRxSorting;
        private Helpers.ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>> _patientMiddleSecondNameFormats;
        private EnumMiddleSecondNameFormat _selectedPatientMiddleSecondNameFormat;
        private bool _displayRxNumberingColumn;
        private bool _alternateRowBackground;
        private bool _printPreparationSheet;
        private bool _printFollowUpSheet;
        private bool _includeDeferredRx;
        private bool _isRequiredFieldVisible;

        #endregion

        #region Constructors

        /// <summary>
        /// The class name is passed to the base constructor, and every selection keeps its default
        /// until SetGroupBatchCompliancePackPreparationParametersData runs.
        /// </summary>
        public GroupBatchCompliancePackPreparationParametersViewModel() : base(typeof(GroupBatchCompliancePackPreparationParametersViewModel).Name)
        {
        }

        #endregion

        #region Properties

        public DateTime? StartDate
        {
            get => _startDate;
            set
            {
                // This setter has no equality check, so every assignment, even of the same date,
                // raises the change and publishes the mandatory information event.
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        public AdministrationType? SelectedAdministrationType
        {
            get => _selectedAdministrationType;
            set
            {
                // RefreshCellDispositionType runs only on a real change, so assigning the current
                // administration type leaves the cell layout untouched.
                if (_selectedAdministrationType != value)
                {
                    _selectedAdministrationType = value;

                    RaisePropertyChanged(() => SelectedAdministrationType);

                    // Refresh bindings
                    RefreshCellDispositionType();
                }
            }
        }

        /// <summary>
        /// Built once on first read, then cached. It holds only Keepers and Delivery, ordered by
        /// their enum values rather than by text.
        /// </summary>
        public Helpers.ObservableConcurrentCollection<EnumViewModel<AdministrationType>> CompliancePackAdministrationTypeList =>
            _compliancePackAdministrationTypeList ?? (_compliancePackAdministrationTypeList = new Helpers.ObservableConcurrentCollection<EnumViewModel<AdministrationType>>(EnumViewModel<AdministrationType>
                .GetItems()
                .Where(i => new[] {AdministrationType.Keepers, AdministrationType.Delivery}.Contains(i.Value))
                .OrderBy(format => format.Value)));

        /// <summary>
        /// Flag determining if the combobox for CellDispositionType is enabled or not.
        /// It will be initially enabled in regular mode, and changed on <seealso cref="RefreshCellDispositionType"/> method.
        /// </summary>
        public bool IsCellsDispositionTypeListEnabled => SelectedAdministrationType != AdministrationType.Delivery;

        /// <summary>
        /// Contains all possible values of <seealso cref="CompliancePackCellsDispositionType"/> to be populated in combobox.
        /// It will be initially containing all of these values (except <seealso cref="CompliancePackCellsDispositionType.Undefined"/>), and changed on <seealso cref="RefreshCellDispositionType"/> method.
        /// </summary>
        public Helpers.ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> CellsDispositionTypeList =>
            _cellsDispositionTypeList ?? (_cellsDispositionTypeList = EnumViewModel<CompliancePackCellsDispositionType>.GetItems(null, cdt => cdt != CompliancePackCellsDispositionType.Undefined));

        /// <summary>
        /// Contains selected value of <seealso cref="CompliancePackCellsDispositionType"/>.
        /// </summary>
        public CompliancePackCellsDispositionType SelectedCellsDispositionType
        {
            get => _selectedCellLayout;
            set
            {
                if (_selectedCellLayout != value)
                {
                    _selectedCellLayout = value;
                    RaisePropertyChanged(() => SelectedCellsDispositionType);
                }
            }
        }

        /// <summary>
        /// Built once on first read and ordered by display text, unlike the administration list,
        /// which is ordered by enum value.
        /// </summary>
        public Helpers.ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> RxSortingList =>
            _rxSortingList ?? (_rxSortingList = new Helpers.ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>>(
                EnumViewModel<RxSortingOrder>.GetItems().OrderBy(e => e.Text)));

        public RxSortingOrder SelectedRxSorting
        {
            get => _selectedRxSorting;
            set
            {
                if (_selectedRxSorting != value)
                {
                    _selectedRxSorting = value;
                    RaisePropertyChanged(() => SelectedRxSorting);
                }
            }
        }

        /// <summary>
        /// Built once on first read, in the order GetItems returns.
        /// </summary>
        public Helpers.ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>> PatientMiddleSecondNameFormats => _patientMiddleSecondNameFormats ?? (
            _patientMiddleSecondNameFormats = new Helpers.ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>>(EnumViewModel<EnumMiddleSecondNameFormat>.GetItems()) );

        public virtual EnumMiddleSecondNameFormat SelectedPatientMiddleSecondNameFormat
        {
            get => _selectedPatientMiddleSecondNameFormat;
            set
            {
                if (_selectedPatientMiddleSecondNameFormat == value)
                    return;

                _selectedPatientMiddleSecondNameFormat = value;
                RaisePropertyChanged(() => SelectedPatientMiddleSecondNameFormat);
            }
        }

        public bool DisplayRxNumberingColumn
        {
            get => _displayRxNumberingColumn;
            set
            {
                if (_displayRxNumberingColumn != value)
                {
                    _displayRxNumberingColumn = value;
                    RaisePropertyChanged(() => DisplayRxNumberingColumn);
                }
            }
        }

        public bool AlternateRowBackground
        {
            get => _alternateRowBackground;
            set
            {
                if (_alternateRowBackground != value)
                {
                    _alternateRowBackground = value;
                    RaisePropertyChanged(() => AlternateRowBackground);
                }
            }
        }

        public bool PrintPreparationSheet
        {
            get => _printPreparationSheet;
            set
            {
                if (_printPreparationSheet != value)
                {
                    _printPreparationSheet = value;
                    RaisePropertyChanged(() => PrintPreparationSheet);
                }
            }
        }

        public bool PrintFollowUpSheet
        {
            get => _printFollowUpSheet;
            set
            {
                if (_printFollowUpSheet != value)
                {
                    _printFollowUpSheet = value;
                    RaisePropertyChanged(() => PrintFollowUpSheet);
                }
            }
        }

        /// <summary>
        /// Has no equality guard, so each assignment raises PropertyChanged.
        /// </summary>
        public bool IncludeDeferredRx
        {
            get => _includeDeferredRx;
            set
            {
                _includeDeferredRx = value;
                RaisePropertyChanged(() => IncludeDeferredRx);
            }
        }

        /// <summary>
        /// Has no equality guard, so each assignment raises PropertyChanged, even when the flag is
        /// unchanged.
        /// </summary>
        public bool IsRequiredFieldVisible
        {
            get => _isRequiredFieldVisible;
            set
            {
                _isRequiredFieldVisible = value;
                RaisePropertyChanged(() => IsRequiredFieldVisible);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called only from the SelectedAdministrationType setter, after the new type is stored.
        /// Because the SelectedCellsDispositionType setter skips equal values, reassigning an
        /// unchanged layout raises nothing.
        /// </summary>
        private void RefreshCellDispositionType()
        {
            // Under Delivery, NormalOrder becomes Undefined, and any other layout is kept. For
            // example, switching Keepers to Delivery with NormalOrder selected gives Undefined.
            var currentSelectedCellsDispositionType = SelectedCellsDispositionType;
            // Repopulate CellsDispositionTypeList
            RaisePropertyChanged(() => CellsDispositionTypeList);

            // If SelectedAdministrationType is AdministrationType.Delivery it is impossible to valorize CellsDispositionType so refresh the value
            SelectedCellsDispositionType = (SelectedAdministrationType == AdministrationType.Delivery && currentSelectedCellsDispositionType == CompliancePackCellsDispositionType.NormalOrder) ? CompliancePackCellsDispositionType.Undefined : currentSelectedCellsDispositionType;

            // Refresh flag that determines if combobox of cells disposition is enabled or not
            RaisePropertyChanged(() => IsCellsDispositionTypeListEnabled);
        }

        /// <summary>
        /// Sets the values of dialog parameters based on dataContract.
        /// </summary>
        /// <param name="dataContract">Data contract that contains all the needed printing parameters.</param>
        public void SetGroupBatchCompliancePackPreparationParametersData(CompliancePackPreparationParametersDataContract dataContract)
        {
            // The dialog is marked inactive and loading while the property setters below fire
            // their notifications. Both flags are restored at the end.
            Active = false;
            Loading = true;

            // Dirty flags are cleared before the assignments below, which still go through the
            // setters that raise changes.
            this.ClearDirtyFlags();

            // The property pattern sends both a null contract and IsModification false to the
            // default branch.
            if (dataContract is {IsModification: true})
            {
                // If the dataContract has IsModification==true it is a "modified print" (Configurable report button clicked in advanced search) hence the values of printing parameter are the one passed from print preview.
                StartDate = dataContract.PrintCompliancePackParam.StartDate;
                // The administration type is set before the cell layout, so the Delivery refresh
                // runs first and the explicit layout then overrides it. For example, Delivery with
                // a stored NormalOrder is first turned into Undefined, then set back to
                // NormalOrder.
                SelectedAdministrationType = dataContract.PrintCompliancePackParam.AdministrationType;

                // When the contract has no layout, the value left by the administration type
                // refresh, or the previous value, is kept.
                if (dataContract.PrintCompliancePackParam.CellsDispositionType.HasValue)
                    SelectedCellsDispositionType = dataContract.PrintCompliancePackParam.CellsDispositionType.Value;

                SelectedRxSorting = dataContract.PrintCompliancePackParam.RxSorting;
                SelectedPatientMiddleSecondNameFormat = dataContract.PrintCompliancePackParam.PatientMiddleSecondNameFormat;
                DisplayRxNumberingColumn = dataContract.PrintCompliancePackParam.DisplayRxNumberingColumn;
                AlternateRowBackground = dataContract.PrintCompliancePackParam.AlternateRowBackground;
                IncludeDeferredRx = dataContract.IncludeDeferredRx;
                PrintPreparationSheet = dataContract.PrintCompliancePackParam.PrintPreparationSheet;
                PrintFollowUpSheet = dataContract.PrintCompliancePackParam.PrintFollowUpSheet;
            }
            else
            {
                // If "standard report" button is passed (DataContract null or IsModification false) the dialog has to show standard values
                StartDate = DateTime.Today;
                SelectedAdministrationType = AdministrationType.Delivery;
                // This is set explicitly because, when the type was already Delivery, the
                // administration setter skips the refresh.
                SelectedCellsDispositionType = CompliancePackCellsDispositionType.Undefined;
                // The sorting, name format and both column flags come from application
                // configuration rather than from fixed defaults.
                SelectedRxSorting = ViewModelFactory.ApplicationContext.GetConfiguration<RxSortingOrder>(ConfigurationProperty.DefaultSortingForPreparationReport);
                SelectedPatientMiddleSecondNameFormat = ViewModelFactory.ApplicationContext.GetConfiguration<EnumMiddleSecondNameFormat>(ConfigurationProperty.CompliancePackMiddleSecondNameFormat);
                DisplayRxNumberingColumn = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationDisplayRxNumberingColumn);
                AlternateRowBackground = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationAlternateRowBackground);
                IncludeDeferredRx = false;
                PrintPreparationSheet = true;
                PrintFollowUpSheet = true;
            }

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Only the start date counts as mandatory, and every other field may keep any value.
        /// </summary>
        private bool IsAllMandatoryInfoFilledOut => StartDate.HasValue;

        private void CheckIsAllMandatoryInfoFilledOut()
        {
            // The event carries this view model and the current flag, so subscribers can tell
            // which dialog changed.
            Raise<GroupBatchCompliancePackPreparationParametersViewModelEvent.PublishMandatoryInformationChanged>(new
                GroupBatchCompliancePackPreparationParametersViewModelEvent.PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
        }

        /// <summary>
        /// Exposes the private mandatory check to callers through a method.
        /// </summary>
        public bool GetIsAllMandatoryInfoFilledOut()
        {
            return IsAllMandatoryInfoFilledOut;
        }

        /// <summary>
        /// Forwards to the property setter, which raises PropertyChanged on every call.
        /// </summary>
        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool isRequiredFieldVisible)
        {
            IsRequiredFieldVisible = isRequiredFieldVisible;
        }

        /// <summary>
        /// Each call returns a new contract whose template is always Preparation. A cleared start
        /// date falls back to DateTime.Today, and the cell layout is copied even when it is
        /// Undefined.
        /// </summary>
        public CompliancePackPreparationParametersDataContract RefreshGroupGetCompliancePackPreparationParameters()
        {
            return new CompliancePackPreparationParametersDataContract
            {
                PrintCompliancePackParam = new PrintCompliancePackParamDataContract
                {
                    TemplateType = PrintingTemplateType.Preparation,
                    StartDate = StartDate.GetValueOrDefault(DateTime.Today),
                    AdministrationType = SelectedAdministrationType,
                    CellsDispositionType = SelectedCellsDispositionType,
                    RxSorting = SelectedRxSorting,
                    PatientMiddleSecondNameFormat = SelectedPatientMiddleSecondNameFormat,
                    DisplayRxNumberingColumn = DisplayRxNumberingColumn,
                    AlternateRowBackground = AlternateRowBackground,
                    PrintPreparationSheet = PrintPreparationSheet,
                    PrintFollowUpSheet = PrintFollowUpSheet
                },
                IncludeDeferredRx = IncludeDeferredRx
            };
            
        }
        #endregion
    }
}
