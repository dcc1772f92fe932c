/*
 * Backs the editor for a compliance pack printing template. Navigation supplies a
 * PrintCompliancePackParamDataContract; Load fills defaults into a blank one and copies it into
 * bindable properties, and almost every editable setter then calls PreferenceChanged, which
 * cancels a running preview and hides the shown one. Preview and save both go through
 * BuildPrintCompliancePackParamDataContract, which assembles a fresh contract from the properties
 * plus generated sample patient and prescription data. Preview sends it to the controller and
 * displays the returned queue; save and cancel raise modal-result events. Settings constrain each
 * other: PRN mode forces the Standard cell format, Accessibility clears the medication list, and
 * the cell layout choices depend on mode and administration type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Group;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService;
using Infrastructure.Common.Enums;
using System.Linq.Expressions;
using System.Globalization;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// The editor state lives in the private fields below. Load copies it in from Binding, and it
    /// leaves only through contracts that BuildPrintCompliancePackParamDataContract creates new
    /// each time. The class also takes part in navigation, dirty-flag tracking and validation-error
    /// handling through the interfaces it implements.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<CompliancePackTemplateEditorViewModel, ICompliancePackTemplateEditorViewModel>))]
    public class CompliancePackTemplateEditorViewModel : ContainerViewModel, ICompliancePackTemplateEditorViewModel, INavigationAware, IDirtyFlagAware, IValidationErrorAware
    {
        /// <summary>
        /// Preview command. Its CanExecute looks only at DaysCount, so the DaysCount setter is the
        /// one place that asks bound controls to re-query it.
        /// </summary>
        private readonly DelegateCommand                                         _previewCommand;
        /// <summary>
        /// Holds the embedded preview view model; it is resolved from the view model container on
        /// the first read of PrintPreviewViewModel rather than passed in.
        /// </summary>
        private readonly Lazy<PrintPreviewViewModel>                             _printPreviewViewModel;

        /// <summary>
        /// Wraps the factory given to the constructor, so no controller exists until the first
        /// CancelPreview or GetPreview call. The first setter that calls PreferenceChanged, such as
        /// those run during Load, creates it.
        /// </summary>
        private readonly Lazy<ICompliancePackTemplateEditorController>           _compliancePackTemplateEditorController;
        private ICompliancePackTemplateEditorController CompliancePackTemplateEditorController
        {
            get { return _compliancePackTemplateEditorController.Value; }
        }

        /// <summary>
        /// Embedded preview that PreviewCommandCallback fills and that hiding the preview disposes;
        /// every use goes through this getter so the embedding flag is applied before first use.
        /// </summary>
        public PrintPreviewViewModel PrintPreviewViewModel
        {
            get
            {
                // IsValueCreated is checked before Value is touched, so IsEmbedded is set exactly
                // once, on the read that creates the instance; every later read returns that same
                // instance untouched.
                if (!_printPreviewViewModel.IsValueCreated)
                    _printPreviewViewModel.Value.IsEmbedded = true;
                return _printPreviewViewModel.Value;
            }
        }

        /// <summary>
        /// Takes a controller factory instead of a controller, so building the view model does not
        /// build the controller; the base class receives the class name.
        /// </summary>
        public CompliancePackTemplateEditorViewModel(Func<ICompliancePackTemplateEditorController> compliancePackTemplateEditorController)
            : base(typeof(CompliancePackTemplateEditorViewModel).Name)
        {
            _cancelCommand = new DelegateCommand(DoCancel);
            // Save is allowed only while CanDoSave holds. Prism's DelegateCommand re-queries
            // CanExecute only when RaiseCanExecuteChanged is called, which is why the name and
            // day-count setters call it.
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);
            // Deferring the container Resolve keeps the preview view model from being created
            // until a preview is shown or hidden.
            _printPreviewViewModel = new Lazy<PrintPreviewViewModel>(() => ViewModelFactory.ViewModelContainer.Resolve<PrintPreviewViewModel>());
            _previewCommand = new DelegateCommand(ExecutePreview, CanExecutePreview);
            // Lazy calls the supplied factory on the first Value read and reuses the result
            // afterwards.
            _compliancePackTemplateEditorController = new Lazy<ICompliancePackTemplateEditorController>(compliancePackTemplateEditorController);

            // When the application becomes inactive the editor takes the cancel path: dirty flags
            // are cleared and a Cancel modal result with no contract is raised, so pending edits
            // are dropped.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => DoCancel());
        }

        /// <summary>
        /// Contract the editor was loaded from. Load replaces a null one with an empty contract,
        /// and DoSave reads only its unique id to flag a new template; edits are never written back
        /// into it.
        /// </summary>
        public PrintCompliancePackParamDataContract Binding { get; set; }

        #region /* ---------- Template Description ---------------------------- */

        /// <summary>
        /// Guid.Empty when the loaded contract had no id. It is copied unchanged into every built
        /// contract, so a saved template keeps the identity it was opened with.
        /// </summary>
        private Guid _printingPreferenceUniqueId; /* Used internaly only, no property to get it from UI */

        /* Used by save button */
        private string _printingPreferenceName;
        /// <summary>
        /// Template name; together with DaysCount it decides whether save is enabled.
        /// </summary>
        public virtual string PrintingPreferenceName
        {
            get { return _printingPreferenceName; }
            set
            {
                _printingPreferenceName = value;
                RaisePropertyChanged(() => PrintingPreferenceName);
                // CanDoSave reads this name, so every change, including clearing it to empty,
                // re-evaluates the save button.
                _saveCommand.RaiseCanExecuteChanged();

                // Like the other option setters, a new name invalidates the preview even though
                // the name itself is not part of what the controller renders from the sample data.
                PreferenceChanged();
            }
        }
        #endregion

        #region /* --------- Financial & Types of Vignette Printing Tab ------- */
        private ObservableConcurrentCollection<EnumViewModel<CompliancePackDocumentType>> _documentTypeList;
        private CompliancePackDocumentType _selectedDocumentType;
        private short? _daysCount;
        private ObservableConcurrentCollection<EnumViewModel<AdministrationType>> _administrationTypeList;
        private AdministrationType _selectedAdministrationType;

        private ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingMode>> _compliancePackModeList;

        private ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>> _patientMiddleSecondNameFormats;

        /// <summary>
        /// The offered document types depend on which compliance pack printing types configuration
        /// enables. The list is built on the first read and cached, so later configuration changes
        /// do not reach it.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackDocumentType>> DocumentTypeList
        {
            get
            {
                if (_documentTypeList == null)
                {
                    // Configuration is read only here, on the first access of the list.
                    var compliancePackPrintingServicesCofigurationValue = ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Printing.CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations);
                    var documents = new List<CompliancePackDocumentType>();
                    // Each supported printing type adds exactly one document type. With none
                    // supported the list ends up empty, and AssignDefaultValues then leaves the
                    // contract's document type as it was.
                    if (CompliancePackPrintingTypeExtensions.IsCompliancePackPrintingTypeSupported(CompliancePackPrintingType.CompliancePackImprinter, compliancePackPrintingServicesCofigurationValue)) documents.Add(CompliancePackDocumentType.ImprinterLongSheet);
                    if (CompliancePackPrintingTypeExtensions.IsCompliancePackPrintingTypeSupported(CompliancePackPrintingType.CompliancePackImprinterCm, compliancePackPrintingServicesCofigurationValue)) documents.Add(CompliancePackDocumentType.ImprinterCentimeterLongSheet);
                    if (CompliancePackPrintingTypeExtensions.IsCompliancePackPrintingTypeSupported(CompliancePackPrintingType.CompliancePackEpsonLx350, compliancePackPrintingServicesCofigurationValue)) documents.Add(CompliancePackDocumentType.LX350PrinterShortSheet);
                    if (CompliancePackPrintingTypeExtensions.IsCompliancePackPrintingTypeSupported(CompliancePackPrintingType.CompliancePackTx650, compliancePackPrintingServicesCofigurationValue)) documents.Add(CompliancePackDocumentType.Tx650PrinterLongSheet);
                    if (CompliancePackPrintingTypeExtensions.IsCompliancePackPrintingTypeSupported(CompliancePackPrintingType.CompliancePackTx650Le15, compliancePackPrintingServicesCofigurationValue)) documents.Add(CompliancePackDocumentType.Tx650PrinterShortSheet);
                    if (CompliancePackPrintingTypeExtensions.IsCompliancePackPrintingTypeSupported(CompliancePackPrintingType.CompliancePackTx650Ge15, compliancePackPrintingServicesCofigurationValue)) documents.Add(CompliancePackDocumentType.Tx650PrinterFullSheet);

                    // Keeps the enum items whose value was collected above and orders them by
                    // Text. Example: with two enabled types, the one whose text sorts first
                    // becomes the first item, which AssignDefaultValues uses as its fallback when
                    // the imprinter long sheet is not available.
                    _documentTypeList = new ObservableConcurrentCollection<EnumViewModel<CompliancePackDocumentType>>(
                        EnumViewModel<CompliancePackDocumentType>.GetItems()
                        .Where(i => documents.Contains(i.Value))
                        .OrderBy(i => i.Text));
                }

                return _documentTypeList;
            }
        }

        /// <summary>
        /// Assigning the value already held does nothing: no notification and no PreferenceChanged.
        /// </summary>
        public virtual CompliancePackDocumentType SelectedDocumentType
        {
            get { return _selectedDocumentType; }
            set
            {
                if (_selectedDocumentType != value)
                {
                    _selectedDocumentType = value;
                    RaisePropertyChanged(() => SelectedDocumentType);

                    PreferenceChanged();
                }
            }
        }

        /// <summary>
        /// Number of days the pack covers. Null, zero or a negative value disables both save and
        /// preview; AssignDefaultValues gives a blank template 7.
        /// </summary>
        public virtual short? DaysCount
        {
            get { return _daysCount; }
            set
            {
                _daysCount = value;
                RaisePropertyChanged(() => DaysCount);
                // Both commands test DaysCount > 0, so both are re-queried. Example: clearing the
                // field to null greys out save and preview together, and typing 7 enables preview
                // at once and save once a name exists.
                _saveCommand.RaiseCanExecuteChanged();
                _previewCommand.RaiseCanExecuteChanged();

                PreferenceChanged();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<AdministrationType>> AdministrationTypeList
        {
            // Built once from the enum without NotAssociated, so that value can never be picked in
            // the editor.
            get { return _administrationTypeList ?? (_administrationTypeList = new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>(EnumViewModel<AdministrationType>.GetItems(null, item => item != AdministrationType.NotAssociated))); }
        }

        /// <summary>
        /// The administration type changes which cell layouts are allowed, so besides storing the
        /// value the setter refreshes the layout list and re-validates the selected layout.
        /// </summary>
        public virtual AdministrationType SelectedAdministrationType
        {
            get { return _selectedAdministrationType; }
            set
            {
                if (_selectedAdministrationType != value)
                {
                    _selectedAdministrationType = value;
                    // CellLayoutList reads _selectedAdministrationType, which has just been
                    // updated, so this notification must follow the assignment for bindings to see
                    // the right filter.
                    RaisePropertyChanged(() => CellLayoutList);
                    RaisePropertyChanged(() => SelectedAdministrationType);
                    // May assign SelectedCellLayout, whose setter runs its own PreferenceChanged
                    // before the one below.
                    RefreshCellDispositionType();

                    PreferenceChanged();
                }
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingMode>> CompliancePackModeList
        {
            get { return _compliancePackModeList ?? (_compliancePackModeList = new ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingMode>>(EnumViewModel<CompliancePackPrintingMode>.GetItems())); }
        }


        /// <summary>
        /// Has no backing field: the mode is a view over IncludePrn, WithPrn when the flag is true
        /// and WithScheduled otherwise.
        /// </summary>
        public virtual CompliancePackPrintingMode SelectedCompliancePackMode
        {
            get { return IncludePrn ? CompliancePackPrintingMode.WithPrn : CompliancePackPrintingMode.WithScheduled; }
            set
            {
                // Compares the requested mode with the current flag, so reselecting the mode
                // already in effect does nothing at all.
                if (IncludePrn != (value == CompliancePackPrintingMode.WithPrn))
                {
                    // IncludePrn's setter notifies, cancels the preview, toggles the cell format
                    // list and may force the Standard cell format, all before the mode
                    // notification below.
                    IncludePrn = (value == CompliancePackPrintingMode.WithPrn);
                    RaisePropertyChanged(() => SelectedCompliancePackMode);
                    // PRN mode removes Spanned from the layout list and scheduled mode may remove
                    // Undefined, so the current layout is re-validated against the list for the
                    // new mode.
                    RefreshCellDispositionType();
                    PreferenceChanged();
                }
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>> PatientMiddleSecondNameFormats
        {
            get { return _patientMiddleSecondNameFormats ?? (_patientMiddleSecondNameFormats = new ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>>(EnumViewModel<EnumMiddleSecondNameFormat>.GetItems())); }
        }

        private EnumMiddleSecondNameFormat _selectedPatientMiddleSecondNameFormat;

        /// <summary>
        /// Format used for the patient's middle or second name. Unlike the other options it does
        /// not call PreferenceChanged, so a shown preview stays visible after it changes.
        /// </summary>
        public virtual EnumMiddleSecondNameFormat SelectedPatientMiddleSecondNameFormat
        {
            get { return _selectedPatientMiddleSecondNameFormat; }
            set
            {
                if (_selectedPatientMiddleSecondNameFormat == value) return;
                _selectedPatientMiddleSecondNameFormat = value;
                RaisePropertyChanged(() => SelectedPatientMiddleSecondNameFormat);
            }
        }

        #endregion

        #region /* ----------------- Printer Options Tab ---------------------- */

        private bool _includePrn;
        /// <summary>
        /// Whether PRN prescriptions are included. The mode combo box reaches it through
        /// SelectedCompliancePackMode, while Load assigns it directly.
        /// </summary>
        protected virtual bool IncludePrn
        {
            get { return _includePrn; }
            set
            {
                _includePrn = value;
                RaisePropertyChanged(() => IncludePrn);

                PreferenceChanged();

                // The cell format combo box is locked while PRN is on and unlocked when it is
                // turned off; turning it off does not restore the format that was chosen before.
                IsCellFormatListEnabled = !_includePrn;
                // Forcing Standard goes through SelectedCellFormat's setter, so if Accessibility
                // was selected the date format and accessibility flags are refreshed as well; if
                // Standard was already selected nothing further happens.
                if (_includePrn)
                    SelectedCellFormat = CompliancePackCellFormat.Standard;
            }
        }

        //Display Contrast
        private bool _highContrast;

        /// <summary>
        /// Copied into the contract's HighContrast field; any change hides the preview.
        /// </summary>
        public virtual bool HighContrast
        {
            get { return _highContrast; }
            set
            {
                _highContrast = value;
                RaisePropertyChanged(() => HighContrast);

                PreferenceChanged();
            }
        }

        private bool _displayPatientBirthdate;
        public virtual bool DisplayPatientBirthdate
        {
            get { return _displayPatientBirthdate; }
            set
            {
                _displayPatientBirthdate = value;
                RaisePropertyChanged(() => DisplayPatientBirthdate);

                PreferenceChanged();
            }
        }

        private bool _printEndDate;
        public virtual bool PrintEndDate
        {
            get { return _printEndDate; }
            set
            {
                _printEndDate = value;
                RaisePropertyChanged(() => PrintEndDate);

                PreferenceChanged();
            }
        }

        private bool _printCompliancePackNumber;
        public virtual bool PrintCompliancePackNumber
        {
            get { return _printCompliancePackNumber; }
            set
            {
                _printCompliancePackNumber = value;
                RaisePropertyChanged(() => PrintCompliancePackNumber);

                PreferenceChanged();
            }
        }

        #endregion

        #region /* ------------ Information Displayed On Printout Tab --------- */

        private int _selectedTabIndex;
        /// <summary>
        /// Current tab. It is not a template setting, so it neither calls PreferenceChanged nor
        /// reaches the built contract; Load sets it back to 0.
        /// </summary>
        public virtual int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                RaisePropertyChanged(() => SelectedTabIndex);
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> _rxSortingList;
        private RxSortingOrder _selectedRxSorting;

        public ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> RxSortingList
        {
            // Sorting choices ordered by display Text, built once on first read.
            get { return _rxSortingList ?? (_rxSortingList = new ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>>(EnumViewModel<RxSortingOrder>.GetItems().OrderBy(e => e.Text))); }
        }

        /// <summary>
        /// Equal values are ignored; otherwise the setter notifies and hides the preview.
        /// </summary>
        public virtual RxSortingOrder SelectedRxSorting
        {
            get { return _selectedRxSorting; }
            set
            {
                if (_selectedRxSorting != value)
                {
                    _selectedRxSorting = value;
                    RaisePropertyChanged(() => SelectedRxSorting);
                    PreferenceChanged();
                }
            }
        }

        private bool _displayDin;
        public virtual bool DisplayDin
        {
            get { return _displayDin; }
            set
            {
                _displayDin = value;
                RaisePropertyChanged(() => DisplayDin);

                PreferenceChanged();
            }
        }

        private bool _displayRxNumber;
        public virtual bool DisplayRxNumber
        {
            get { return _displayRxNumber; }
            set
            {
                _displayRxNumber = value;
                RaisePropertyChanged(() => DisplayRxNumber);

                PreferenceChanged();
            }
        }

        private bool _displayGenericName;
        public virtual bool DisplayGenericName
        {
            get { return _displayGenericName; }
            set
            {
                _displayGenericName = value;
                RaisePropertyChanged(() => DisplayGenericName);

                PreferenceChanged();
            }
        }

        private bool _displayProductPicture;
        public virtual bool DisplayProductPicture
        {
            get { return _displayProductPicture; }
            set
            {
                _displayProductPicture = value;
                RaisePropertyChanged(() => DisplayProductPicture);

                PreferenceChanged();
            }
        }

        public bool IsDisplayProductPictureVisible
        {
            get
            {
                // Product pictures can only be offered when the RxPhotos on-demand service flag is
                // set. This is re-read from configuration on every binding read.
                return ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation).HasFlag(OnDemandService.RxPhotos);
            }
        }

        private bool _displayRemainingQty;
        public virtual bool DisplayRemainingQty
        {
            get { return _displayRemainingQty; }
            set
            {
                _displayRemainingQty = value;
                RaisePropertyChanged(() => DisplayRemainingQty);

                PreferenceChanged();
            }
        }

        private bool _displayQtyIssued;
        public virtual bool DisplayQtyIssued
        {
            get { return _displayQtyIssued; }
            set
            {
                _displayQtyIssued = value;
                RaisePropertyChanged(() => DisplayQtyIssued);

                PreferenceChanged();
            }
        }

        private bool _displayRxNumbering;
        /// <summary>
        /// Rx numbering also decides which medication-list choices exist, because
        /// DisplayMedicationListCollection filters on it.
        /// </summary>
        public virtual bool DisplayRxNumbering
        {
            get { return _displayRxNumbering; }
            set
            {
                _displayRxNumbering = value;
                RaisePropertyChanged(() => DisplayRxNumbering);
                // While numbering is off the collection getter leaves out NoPharmacyIdentifiers,
                // so bindings are told to read the collection again after each change.
                RaisePropertyChanged(() => DisplayMedicationListCollection);

                PreferenceChanged();
            }
        }

        private bool _displayPrescriber;
        public virtual bool DisplayPrescriber
        {
            get { return _displayPrescriber; }
            set
            {
                _displayPrescriber = value;
                RaisePropertyChanged(() => DisplayPrescriber);

                PreferenceChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<CompliancePackScheduleInstruction>> _scheduleInstructionList;
        private CompliancePackScheduleInstruction _selectedScheduleInstruction;

        public ObservableConcurrentCollection<EnumViewModel<CompliancePackScheduleInstruction>> ScheduleInstructionList
        {
            // GetItems already returns the collection type, so the list is used as returned, with
            // no wrapping or sorting as RxSortingList applies.
            get { return _scheduleInstructionList ?? (_scheduleInstructionList = EnumViewModel<CompliancePackScheduleInstruction>.GetItems()); }
        }

        /// <summary>
        /// Where schedule instructions appear; AssignDefaultValues gives a blank template
        /// DisplayedOnCell.
        /// </summary>
        public virtual CompliancePackScheduleInstruction SelectedScheduleInstruction
        {
            get { return _selectedScheduleInstruction;}
            set {
                    if (_selectedScheduleInstruction != value)
                    {
                       _selectedScheduleInstruction = value;
                       RaisePropertyChanged(() => SelectedScheduleInstruction);
                    }
                    // Placed outside the equality check, so assigning the same value still cancels
                    // and hides the preview.
                    PreferenceChanged();
            }
        }

        private bool _displaySig;
        public virtual bool DisplaySig
        {
            get { return _displaySig; }
            set
            {
                _displaySig = value;
                RaisePropertyChanged(() => DisplaySig);

                PreferenceChanged();
            }
        }

        private bool _displayMedicationAppearance;
        public virtual bool DisplayMedicationAppearance
        {
            get { return _displayMedicationAppearance; }
            set
            {
                _displayMedicationAppearance = value;
                RaisePropertyChanged(() => DisplayMedicationAppearance);

                PreferenceChanged();
            }
        }

        private bool _displayIndication;
        public virtual bool DisplayIndication
        {
            get { return _displayIndication; }
            set
            {
                _displayIndication = value;
                RaisePropertyChanged(() => DisplayIndication);

                PreferenceChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<CompliancePackRxLineSize>> _rxLineSizeList;
        private CompliancePackRxLineSize _selectedRxLineSize;
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackRxLineSize>> RxLineSizeList
        {
            get { return _rxLineSizeList ?? (_rxLineSizeList = EnumViewModel<CompliancePackRxLineSize>.GetItems()); }
        }

        public virtual CompliancePackRxLineSize SelectedRxLineSize
        {
            get { return _selectedRxLineSize; }
            set
            {
                if (_selectedRxLineSize != value)
                {
                    _selectedRxLineSize = value;
                    RaisePropertyChanged(() => SelectedRxLineSize);

                    PreferenceChanged();
                }
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<CompliancePackCellFormat>> _cellFormatList;
        private CompliancePackCellFormat _selectedCellFormat;
        /// <summary>
        /// Starts enabled; only IncludePrn's setter changes it.
        /// </summary>
        private bool _isCellFormatListEnabled = true;

        public bool IsCellFormatListEnabled
        {
            get { return _isCellFormatListEnabled; }
            set
            {
                _isCellFormatListEnabled = value; 
                RaisePropertyChanged(() => IsCellFormatListEnabled);
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<CompliancePackCellFormat>> CellFormatList
        {
            get { return _cellFormatList ?? (_cellFormatList = EnumViewModel<CompliancePackCellFormat>.GetItems()); }
        }

        /// <summary>
        /// Cell format. Besides the contract field it drives the accessibility flag, the date
        /// format availability and the medication list.
        /// </summary>
        public virtual CompliancePackCellFormat SelectedCellFormat
        {
            get { return _selectedCellFormat; }
            set
            {
                if (_selectedCellFormat != value)
                {
                    _selectedCellFormat = value;

                    // The Accessibility format cannot keep a medication list: choosing it resets
                    // DisplayMedicationList to None, whose setter also notifies, updates the MaxRx
                    // warning and hides the preview. When the list is already None the reset is
                    // skipped.
                    if (DisplayMedicationList != CompliancePackMedicationList.None && value == CompliancePackCellFormat.Accessibility)
                    {
                        DisplayMedicationList = CompliancePackMedicationList.None;
                    }

                    RaisePropertyChanged(() => SelectedCellFormat);
                    // IsDateFormatListEnabled is false under Accessibility whatever DisplayDate
                    // holds, so it must be re-read whenever the format changes.
                    RaisePropertyChanged(() => IsDateFormatListEnabled);
                    PreferenceChanged();

                    // IsCellFormatAccessibilitySelected depends only on the format just stored, so
                    // bindings re-read it here.
                    RaisePropertyChanged(() => IsCellFormatAccessibilitySelected);
                }
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> _cellLayoutList;
        private CompliancePackCellsDispositionType _selectedCellLayout;

        /// <summary>
        /// Layout choices depend on PRN mode and administration type. The full list is cached, but
        /// each filtered branch returns a new collection built from it on every read.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> CellLayoutList
        {
            get
            {
                if (_cellLayoutList == null)
                {
                    // The full enum list, built once and never changed; the filtered views below
                    // are derived from it.
                    _cellLayoutList = _cellLayoutList = EnumViewModel<CompliancePackCellsDispositionType>.GetItems();
                }

                // Three cases: scheduled with doses per cell hides Undefined and orders by
                // descending enum value; scheduled with any other type returns the full cached
                // list; PRN hides Spanned and orders by ascending value.
                if (SelectedCompliancePackMode != CompliancePackPrintingMode.WithPrn)
                {
                    if(_selectedAdministrationType == AdministrationType.DosesPerCell)
                    return new ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>>
                        (_cellLayoutList.Where(layout => layout.Value != CompliancePackCellsDispositionType.Undefined).OrderByDescending(format => format.Value));
                    else
                        return _cellLayoutList;
                }
                else
                {
                    return new ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>>
                        (_cellLayoutList.Where(layout => layout.Value != CompliancePackCellsDispositionType.Spanned).OrderBy(format => format.Value));
                }
            }
        }

        /// <summary>
        /// Equal values are ignored, so the repeated assignments in RefreshCellDispositionType
        /// notify and hide the preview only when the layout really changes.
        /// </summary>
        public virtual CompliancePackCellsDispositionType SelectedCellLayout
        {
            get { return _selectedCellLayout; }
            set
            {
                if (_selectedCellLayout != value)
                {
                    _selectedCellLayout = value;
                    RaisePropertyChanged(() => SelectedCellLayout);
                    PreferenceChanged();
                }
            }
        }

        /// <summary>
        /// Re-validates the selected layout after the mode or administration type changes, in three
        /// steps run in order; each later step can override an earlier one.
        /// </summary>
        private void RefreshCellDispositionType()
        {
            // Captured before any assignment; steps one and two both test this original value, not
            // the one step one produced.
            var previouslySelected = SelectedCellLayout;
            // Tells bindings to read the filtered list again before the selection is adjusted.
            RaisePropertyChanged(() => CellLayoutList);
            // Step one: PRN with Spanned becomes Undefined; otherwise doses-per-cell with
            // Undefined becomes Spanned; anything else keeps the previous layout. Example:
            // scheduled mode, DosesPerCell, previous Undefined gives Spanned, which the
            // doses-per-cell list contains, so it also passes step three.
            SelectedCellLayout = (((SelectedCompliancePackMode == CompliancePackPrintingMode.WithPrn) && (previouslySelected == CompliancePackCellsDispositionType.Spanned)) ? CompliancePackCellsDispositionType.Undefined : ((SelectedAdministrationType == AdministrationType.DosesPerCell) && (previouslySelected == CompliancePackCellsDispositionType.Undefined) ? CompliancePackCellsDispositionType.Spanned : previouslySelected));

            // Step two: unless the previous layout was SaddleStitching, any administration type
            // other than DosesPerCell resets the layout to Spanned. Example: PRN,
            // MedicationsPerCell, previous Spanned becomes Undefined in step one, Spanned again
            // here, then Undefined in step three because the PRN list lacks Spanned.
            if (previouslySelected != CompliancePackCellsDispositionType.SaddleStitching)
            {
                if (SelectedAdministrationType != AdministrationType.DosesPerCell)
                    SelectedCellLayout = CompliancePackCellsDispositionType.Spanned;
            }

            // Step three: a layout missing from the current list falls back to Undefined.
            // CellLayoutList is read fresh here, so the filter matches the new mode and
            // administration type.
            if (CellLayoutList.FirstOrDefault(i => i.Value == SelectedCellLayout) == null)
            {
                SelectedCellLayout = CompliancePackCellsDispositionType.Undefined;
            }
        }

        private CompliancePackMedicationList _displayMedicationList;
        /// <summary>
        /// Which medication list prints. There is no equality check, so every assignment notifies,
        /// refreshes the warning and hides the preview.
        /// </summary>
        public virtual CompliancePackMedicationList DisplayMedicationList
        {
            get { return _displayMedicationList; }
            set
            {
                _displayMedicationList = value;
                RaisePropertyChanged(() => DisplayMedicationList);
                // The MaxRx warning flag is computed from this value alone.
                RaisePropertyChanged(() => IsSelectedTemplateWarningMaxRx);
                PreferenceChanged();
            }
        }

        /// <summary>
        /// True only for MaxRx, for binding the warning tied to that choice.
        /// </summary>
        public bool IsSelectedTemplateWarningMaxRx
        {
            get { return DisplayMedicationList == CompliancePackMedicationList.MaxRx; }
        }

        private ObservableConcurrentCollection<EnumViewModel<CompliancePackMedicationList>> _displayMedicationListCollection;

        /// <summary>
        /// Medication list choices. The full list is cached; while DisplayRxNumbering is false a
        /// new collection without NoPharmacyIdentifiers is returned on each read.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackMedicationList>> DisplayMedicationListCollection
        {
            get
            {
                if (_displayMedicationListCollection == null)
                {
                    _displayMedicationListCollection = EnumViewModel<CompliancePackMedicationList>.GetItems();                   
                }

                if (DisplayRxNumbering == false)
                {
                    return
                        new ObservableConcurrentCollection<EnumViewModel<CompliancePackMedicationList>>(
                            _displayMedicationListCollection.Where(
                                dml => dml.Value != CompliancePackMedicationList.NoPharmacyIdentifiers));
                }

                return _displayMedicationListCollection;
            }
        }

        private bool _displayDate;
        /// <summary>
        /// Whether a date prints; it also enables the date format list unless Accessibility is
        /// selected.
        /// </summary>
        public virtual bool DisplayDate
        {
            get { return _displayDate; }
            set
            {
                _displayDate = value;
                RaisePropertyChanged(() => DisplayDate);
                // The date format list availability is derived from this flag, so it is
                // re-announced with it.
                RaisePropertyChanged(() => IsDateFormatListEnabled);

                PreferenceChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<CompliancePackDateFormat>> _dateFormatList;

        public ObservableConcurrentCollection<EnumViewModel<CompliancePackDateFormat>> DateFormatList
        {
            get { return _dateFormatList ?? (_dateFormatList = EnumViewModel<CompliancePackDateFormat>.GetItems()); }
        }

        private CompliancePackDateFormat _selectedDateFormat;
        public virtual CompliancePackDateFormat SelectedDateFormat
        {
            get { return _selectedDateFormat; }
            set
            {
                if (_selectedDateFormat != value)
                {
                    _selectedDateFormat = value;
                    RaisePropertyChanged(() => SelectedDateFormat);
                    PreferenceChanged();

                    RaisePropertyChanged(() => IsDateFormatListEnabled);
                }
            }
        }

        /// <summary>
        /// Example: DisplayDate true with Standard gives true; DisplayDate true with Accessibility
        /// gives false; DisplayDate false gives false.
        /// </summary>
        public bool IsDateFormatListEnabled
        {
            get { return DisplayDate && (SelectedCellFormat != CompliancePackCellFormat.Accessibility); }
        }

        private bool _displaySyranexBarcode;
        /// <summary>
        /// Besides its contract flag, this decides whether GetMockedPatient attaches an external
        /// provider entry to the sample patient, so the preview's patient carries one only when the
        /// barcode option is on.
        /// </summary>
        public virtual bool DisplaySyranexBarcode
        {
            get { return _displaySyranexBarcode; }
            set
            {
                _displaySyranexBarcode = value;
                RaisePropertyChanged(() => DisplaySyranexBarcode);

                PreferenceChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<CompliancePackDrawing>> _drawingList;

        public ObservableConcurrentCollection<EnumViewModel<CompliancePackDrawing>> DrawingList
        {
            get { return _drawingList ?? (_drawingList = EnumViewModel<CompliancePackDrawing>.GetItems()); }
        }

        private CompliancePackDrawing _selectedDrawing;
        public virtual CompliancePackDrawing SelectedDrawing
        {
            get { return _selectedDrawing; }
            set
            {
                if (_selectedDrawing != value)
                {
                    _selectedDrawing = value;
                    RaisePropertyChanged(() => SelectedDrawing);

                    PreferenceChanged();
                }
            }
        }

        private bool _displayGroupInfo;
        public virtual bool DisplayGroupInfo
        {
            get { return _displayGroupInfo; }
            set
            {
                _displayGroupInfo = value;
                RaisePropertyChanged(() => DisplayGroupInfo);

                PreferenceChanged();
            }
        }

        private string _errorMessage;
        private MessageType _errorSeverity;

        /// <summary>
        /// Message pushed in by a Refresh navigation; OnNavigatedTo clears it before each Navigate
        /// load.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage == value)
                {
                    return;
                }

                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);

                // Any change to the message, including clearing it, hides the preview.
                PreferenceChanged();
            }
        }

        /// <summary>
        /// Severity for ErrorMessage; Refresh sets MessageType.None when its parameter is absent.
        /// Changing it does not affect the preview.
        /// </summary>
        public MessageType ErrorSeverity
        {
            get { return _errorSeverity; }
            set
            {
                if (_errorSeverity == value)
                {
                    return;
                }

                _errorSeverity = value;
                RaisePropertyChanged(() => ErrorSeverity);
            }
        }
        #endregion

        #region /* ------------------ Accessibility Tab ----------------------- */

        /// <summary>
        /// Mirrors SelectedCellFormat == Accessibility; that setter raises its change notification.
        /// </summary>
        public bool IsCellFormatAccessibilitySelected
        {
            get { return SelectedCellFormat == CompliancePackCellFormat.Accessibility; }
        }
        #endregion

        /// <summary>
        /// Fills defaults into Binding only for a blank template, meaning no id (null or
        /// Guid.Empty) and no name. It needs Binding to be non-null, which Load ensures before the
        /// call.
        /// </summary>
        private void AssignDefaultValues()
        {
            if (!Binding.PrintingPreferenceUniqueId.HasValue || Binding.PrintingPreferenceUniqueId.Value == Guid.Empty)
            {
                // A contract with a name but no id keeps its values untouched; only a nameless one
                // gets defaults.
                if (!string.IsNullOrEmpty(Binding.PrintingPreferenceName)) return;
                Binding.DaysCount = 7; //No template so we use default 7 days value
                // Reading DocumentTypeList may build and cache it from configuration at this
                // point.
                if (DocumentTypeList.Any(i => i.Value == CompliancePackDocumentType.ImprinterLongSheet))
                {
                    Binding.DocumentType = CompliancePackDocumentType.ImprinterLongSheet; //No template so we use default printingType
                }
                else
                {
                    // When configuration enables no type, DocumentType stays at whatever the
                    // contract held.
                    if (DocumentTypeList.Any())
                    {
                        Binding.DocumentType = DocumentTypeList.First().Value;
                    }
                }

                Binding.AdministrationType = AdministrationType.MedicationsPerCell;
                Binding.RxSorting = RxSortingOrder.Ascending;
                Binding.RxLineSize = CompliancePackRxLineSize.TwoLines;
                Binding.CellFormat = CompliancePackCellFormat.Standard;
                Binding.CellsDispositionType = CompliancePackCellsDispositionType.Spanned;
                Binding.ScheduleInstruction = CompliancePackScheduleInstruction.DisplayedOnCell;
                // Unlike the fixed defaults above, the middle name format default comes from
                // configuration.
                Binding.PatientMiddleSecondNameFormat = ViewModelFactory.ApplicationContext.GetConfiguration<EnumMiddleSecondNameFormat>(ConfigurationProperty.CompliancePackMiddleSecondNameFormat);
            }
        }

        /// <summary>
        /// Resets the editor from Binding. Properties are assigned in the order below, and each
        /// setter that calls PreferenceChanged cancels any preview, so no preview outlives a load.
        /// </summary>
        public void Load(bool isNewOne)
        {
            // Dirty flags are cleared before the properties are filled again.
            ClearDirtyFlags();
            SelectedTabIndex = 0;//Force the UI on the first Tab

            // A missing contract becomes an empty one, which AssignDefaultValues then treats as
            // blank.
            if (Binding == null)
                Binding = new PrintCompliancePackParamDataContract();
            
            // Must run before the copies below so the defaults reach the properties.
            AssignDefaultValues();

            // Captured after the defaults, which never set an id; a contract without one yields
            // Guid.Empty.
            _printingPreferenceUniqueId = Binding.PrintingPreferenceUniqueId.GetValueOrDefault(Guid.Empty);

            PrintingPreferenceName = Binding.PrintingPreferenceName;
            SelectedDocumentType = Binding.DocumentType;

            // Assigned directly rather than through SelectedCompliancePackMode, so the mode's own
            // notification comes from the all-properties notification in OnNavigatedTo. It
            // precedes the administration type so RefreshCellDispositionType sees the loaded mode,
            // and it may force SelectedCellFormat to Standard.
            IncludePrn = Binding.IncludePrn;
            // A null administration type loads as MedicationsPerCell. When it differs from the
            // current one, RefreshCellDispositionType runs and may change SelectedCellLayout
            // before the stored layout is applied below.
            SelectedAdministrationType = (Binding.AdministrationType != null) ? Binding.AdministrationType.GetValueOrDefault(AdministrationType.MedicationsPerCell) : AdministrationType.MedicationsPerCell;
            DaysCount = Binding.DaysCount;
            SelectedRxSorting = Binding.RxSorting;
            DisplayDin = Binding.DisplayDin;
            DisplayRxNumber = Binding.DisplayRxNumber;
            DisplayGenericName = Binding.DisplayGenericName;
            DisplayProductPicture = Binding.DisplayProductPicture;
            DisplayRemainingQty = Binding.DisplayRemainingQty;
            DisplayQtyIssued = Binding.DisplayQtyIssued;
            DisplayRxNumbering = Binding.DisplayRxNumbering;
            DisplayPrescriber = Binding.DisplayPrescriber;
            SelectedScheduleInstruction = Binding.ScheduleInstruction;
            DisplaySig = Binding.DisplaySig;
            DisplayMedicationAppearance = Binding.DisplayMedicationAppearance;
            DisplayIndication = Binding.DisplayIndication;
            SelectedRxLineSize = Binding.RxLineSize;

            // Loaded after IncludePrn, so the stored format replaces the Standard that PRN forced.
            // Loading Accessibility here resets the medication list, which is loaded again a few
            // lines down.
            SelectedCellFormat = Binding.CellFormat;
            // Comes after the administration type so the stored layout overrides whatever
            // RefreshCellDispositionType chose; a null layout loads as Undefined.
            SelectedCellLayout = (Binding.CellsDispositionType != null) ? Binding.CellsDispositionType.GetValueOrDefault(CompliancePackCellsDispositionType.Undefined) : CompliancePackCellsDispositionType.Undefined;

            // After SelectedCellFormat, so a None set by the Accessibility rule is replaced by the
            // stored list.
            DisplayMedicationList = Binding.DisplayMedicationList;

            DisplayDate = Binding.DisplayDate;
            // The view property and the contract field it mirrors have different names;
            // BuildPrintCompliancePackParamDataContract maps it back the same way.
            DisplaySyranexBarcode = Binding.DisplayDomedicBarcode;
            SelectedDrawing = Binding.Drawing;
            DisplayGroupInfo = Binding.DisplayGroupInfo;
            HighContrast = Binding.HighContrast;
            DisplayPatientBirthdate = Binding.DisplayPatientBirthdate;
            SelectedDateFormat = Binding.DateFormat;
            PrintEndDate = Binding.PrintEndDate;
            PrintCompliancePackNumber = Binding.PrintCompliancePackNumber;

            // Loaded last; this setter has no PreferenceChanged call.
            SelectedPatientMiddleSecondNameFormat = Binding.PatientMiddleSecondNameFormat;
        }

        private DelegateCommand _saveCommand;
        public ICommand SaveCommand
        {
            get { return _saveCommand; }
        }

        private DelegateCommand _cancelCommand;
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        /// <summary>
        /// Save needs a non-empty name and a positive day count. Example: a name with DaysCount 0
        /// or null keeps save disabled; a name with 7 enables it.
        /// </summary>
        private bool CanDoSave()
        {
           return !string.IsNullOrEmpty(PrintingPreferenceName)
                  && (DaysCount.HasValue && DaysCount.Value > 0);
        }

        /// <summary>
        /// Builds a new contract from the current properties for both preview and save; Binding is
        /// left as it was.
        /// </summary>
        private PrintCompliancePackParamDataContract BuildPrintCompliancePackParamDataContract()
        {
            // A new sample patient per call, so each build gets a fresh patient id, and the sample
            // services built from it point to that id.
            PatientDataContract patient = GetMockedPatient();
            PrintCompliancePackParamDataContract parameters = new PrintCompliancePackParamDataContract
            {
                PrintingPreferenceName = PrintingPreferenceName,
                PrintingPreferenceUniqueId = _printingPreferenceUniqueId,
                DocumentType = SelectedDocumentType,
                DaysCount = DaysCount.GetValueOrDefault(),
                AdministrationType = SelectedAdministrationType,
                RxSorting = SelectedRxSorting,
                DisplayDin = DisplayDin,
                DisplayRxNumber = DisplayRxNumber,
                DisplayGenericName = DisplayGenericName,
                DisplayProductPicture = DisplayProductPicture,
                DisplayRemainingQty = DisplayRemainingQty,
                DisplayQtyIssued = DisplayQtyIssued,
                DisplayRxNumbering = DisplayRxNumbering,
                DisplayPrescriber = DisplayPrescriber,
                ScheduleInstruction = SelectedScheduleInstruction,
                DisplaySig = DisplaySig,
                DisplayMedicationAppearance = DisplayMedicationAppearance,
                DisplayIndication = DisplayIndication,
                RxLineSize = SelectedRxLineSize,
                CellFormat = SelectedCellFormat,
                CellsDispositionType = SelectedCellLayout,
                DisplayMedicationList = DisplayMedicationList,
                DisplayDate = DisplayDate,
                DisplayDomedicBarcode = DisplaySyranexBarcode,
                Drawing = SelectedDrawing,
                DisplayGroupInfo = DisplayGroupInfo,

                // Fake mock data
                FullPatient = patient,
                FullPrescriptionServices = GetMockedServices(patient),
                GenerateMockDataForPreview = true,
                StartDate = DateTime.Now,
                TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.CompliancePack,
                Format = CompliancePackPrintingFormat.Bmp,
                IncludePrn = IncludePrn,
                HighContrast = HighContrast,
                DisplayPatientBirthdate = DisplayPatientBirthdate,
                DateFormat = SelectedDateFormat,
                PrintEndDate = PrintEndDate,
                PrintCompliancePackNumber = PrintCompliancePackNumber,
                PatientMiddleSecondNameFormat = SelectedPatientMiddleSecondNameFormat
            };

            return parameters;
        }

        /// <summary>
        /// Raises the Save modal result carrying a newly built contract, which holds the sample
        /// patient and services alongside the template settings.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoSave()
        {
            // The third argument flags a new template: true when Binding is null or has no id or
            // Guid.Empty. Example: a template opened with an existing id saves with false.
            Raise(new CompliancePackTemplateEditorViewModelEvent.ModalResult<PrintCompliancePackParamDataContract>(this, ModalResult<PrintCompliancePackParamDataContract>.Button.Save, (Binding == null || (!Binding.PrintingPreferenceUniqueId.HasValue || Binding.PrintingPreferenceUniqueId.Value == Guid.Empty)), BuildPrintCompliancePackParamDataContract()));
            }

        /// <summary>
        /// Clears dirty flags and raises a Cancel result carrying no contract; the
        /// application-inactive subscription also calls it.
        /// </summary>
        public void DoCancel()
        {
            ClearDirtyFlags();
            Raise(new GridViewItemEditorEvent.ModalResult<PrintCompliancePackParamDataContract>(this, ModalResult<PrintCompliancePackParamDataContract>.Button.Cancel, false, null));
        }

        /// <summary>
        /// Accepts a Navigate only when the parameters carry an IsNewOne key and a
        /// PrintCompliancePackParamDataContract item, and a Refresh only when both error keys are
        /// present; every other request type is refused.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                    case NavigationRequestType.Navigate:
                    return parameterCollection.Count > 0 && parameterCollection.ContainsKey("IsNewOne") &&
                           parameterCollection.Contains<PrintCompliancePackParamDataContract>();

                    case NavigationRequestType.Refresh:
                    return parameterCollection.Count > 0 &&
                           parameterCollection.ContainsKey("ParameterErrorMessage") &&
                           parameterCollection.ContainsKey("ParameterErrorSeverity");

                    default:
                        return false;
            }
        }

        /// <summary>
        /// Navigate reloads everything from the supplied contract, Refresh only updates the error
        /// message and severity, and Focus changes nothing.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool isLoadCompleted = false;
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    {
                        // Without a contract item the previous Binding is kept and loaded again.
                        if (parameterCollection.Contains<PrintCompliancePackParamDataContract>())
                        {
                            Binding = parameterCollection.Item<PrintCompliancePackParamDataContract>();
                        }

                        // A missing key counts as false; when present, the value is cast to bool.
                        bool isNewOne = false;
                        if (parameterCollection.ContainsKey("IsNewOne"))
                        {
                            isNewOne = (Boolean)parameterCollection["IsNewOne"];
                        }
                        // Cleared before Load so a message from an earlier Refresh does not carry
                        // over into a fresh load.
                        ErrorMessage = null;
                        Load(isNewOne);
                        // An empty property name, which WPF bindings treat as every property
                        // having changed; this covers values such as SelectedCompliancePackMode
                        // that Load changed without their own notification.
                        RaisePropertyChanged(String.Empty);
                        isLoadCompleted = true;
                        break;
                    }

                // Each value falls back when its key is absent: a null message and
                // MessageType.None severity; a present value is cast to the expected type.
                case NavigationRequestType.Refresh:
                    {
                        ErrorMessage = parameterCollection.ContainsKey("ParameterErrorMessage") ? (string)parameterCollection["ParameterErrorMessage"] : null;
                        ErrorSeverity = parameterCollection.ContainsKey("ParameterErrorSeverity") ? (MessageType)parameterCollection["ParameterErrorSeverity"] : MessageType.None;
                        break;
                    }

                case NavigationRequestType.Focus:
                    break;
            }

            // Only a Navigate reports the load as completed.
            return new NavigationResult(isLoadCompleted);
        }

        /// <summary>
        /// Refreshes the localized text of every option list. Reading each getter first builds any
        /// list not created yet, and the cell layout and medication list getters pass whichever
        /// collection their current branch returns.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            EnumViewModel<CompliancePackDocumentType>.RefreshLocalization(DocumentTypeList);
            EnumViewModel<AdministrationType>.RefreshLocalization(AdministrationTypeList);
            EnumViewModel<CompliancePackPrintingMode>.RefreshLocalization(CompliancePackModeList);
            EnumViewModel<RxSortingOrder>.RefreshLocalization(RxSortingList);
            EnumViewModel<CompliancePackRxLineSize>.RefreshLocalization(RxLineSizeList);
            EnumViewModel<CompliancePackCellFormat>.RefreshLocalization(CellFormatList);
            EnumViewModel<CompliancePackCellsDispositionType>.RefreshLocalization(CellLayoutList);
            EnumViewModel<CompliancePackDrawing>.RefreshLocalization(DrawingList);
            EnumViewModel<CompliancePackScheduleInstruction>.RefreshLocalization(ScheduleInstructionList);
            EnumViewModel<CompliancePackMedicationList>.RefreshLocalization(DisplayMedicationListCollection);
            EnumViewModel<CompliancePackDateFormat>.RefreshLocalization(DateFormatList);
            EnumViewModel<EnumMiddleSecondNameFormat>.RefreshLocalization(PatientMiddleSecondNameFormats);
        }
        #region "/* ---------- Preview ---------- */"

        private bool _isPreviewVisible;
        /// <summary>
        /// Whether the embedded preview is shown; the equality check keeps repeated hides from
        /// touching the preview view model.
        /// </summary>
        public bool IsPreviewVisible
        {
            get
            {
                return _isPreviewVisible;
            }
            set
            {
                if (value == _isPreviewVisible)
                {
                    return;
                }

                _isPreviewVisible = value;

                // Hiding releases the preview canvas. Because the flag starts false and equal
                // values return early, this runs only after a preview was shown, when the lazy
                // preview view model already exists.
                if (!_isPreviewVisible)
                {
                    PrintPreviewViewModel.DisposeCanvas();
                }

                RaisePropertyChanged(() => IsPreviewVisible);
            }
        }

        private bool _loadingPreview;
        /// <summary>
        /// True from ExecutePreview until its callback; PreferenceChanged also resets it.
        /// </summary>
        public bool LoadingPreview
        {
            get
            {
                return _loadingPreview;
            }
            set
            {
                if (value == _loadingPreview)
                {
                    return;
                }

                _loadingPreview = value;
                RaisePropertyChanged(() => LoadingPreview);
            }
        }

        public DelegateCommand PreviewCommand
        {
            get
            {
                return _previewCommand;
            }
        }

        /// <summary>
        /// Unlike save, preview needs no name, only a positive day count.
        /// </summary>
        private bool CanExecutePreview()
        {
            return DaysCount.HasValue &&
                   DaysCount.Value > 0;
        }

        /// <summary>
        /// Marks loading, then hands the controller a builder delegate and a callback. When the
        /// builder runs is up to the controller, and it reads the properties as they are at that
        /// moment.
        /// </summary>
        private void ExecutePreview()
        {
            // Set before the controller call so the loading state is showing while the preview is
            // produced.
            LoadingPreview = true;
            CompliancePackTemplateEditorController.GetPreview(
                ExecutePreviewAsync,
                PreviewCommandCallback);
        }

        /// <summary>
        /// Delegate the controller calls to get the contract to render; it builds from the current
        /// properties, sample data included.
        /// </summary>
        private PrintCompliancePackParamDataContract ExecutePreviewAsync()
        {
            return BuildPrintCompliancePackParamDataContract();
        }

        /// <summary>
        /// Loads the returned queue as the only preview entry, clears the loading flag and shows
        /// the preview. Any later setter that calls PreferenceChanged hides it again.
        /// </summary>
        private void PreviewCommandCallback(PrintingQueueDataContract printingQueue)
        {
            PrintPreviewViewModel.ResetPrintPreview(new[] { printingQueue });
            LoadingPreview = false;
            IsPreviewVisible = true;
        }
        #endregion

        private bool _isShowSelectOrCreatePrintingPreference;
        /// <summary>
        /// Plain bindable flag: the setter stores the value and notifies, with no equality check.
        /// </summary>
        public bool IsShowSelectOrCreatePrintingPreference
        {
            get { return _isShowSelectOrCreatePrintingPreference; }
            set
            {
                _isShowSelectOrCreatePrintingPreference = value;
                RaisePropertyChanged(() => IsShowSelectOrCreatePrintingPreference);
            }
        }

        // Callbacks
        private void PreferenceChanged()
        {
            // Called by nearly every template setter: asks the controller to cancel any preview it
            // is producing, then hides the shown one and clears loading, so a preview of earlier
            // settings is not left on screen. The call also creates the lazy controller on first
            // use.
            CompliancePackTemplateEditorController.CancelPreview();
            IsPreviewVisible = false;
            LoadingPreview = false;
        }

        #region helpers

        /// <summary>
        /// Builds a sample patient for the preview, with French placeholder text when the active
        /// culture is fr-CA and English otherwise; it includes a group placement, a home address
        /// and a phone entry.
        /// </summary>
        private PatientDataContract GetMockedPatient()
        {
            // Only the exact name fr-CA selects French; any other culture name gets English.
            var language = ViewModelFactory.ApplicationContext.ActiveCultureName == "fr-CA" ? EnumLanguage.French : EnumLanguage.English;

            var patient = new PatientDataContract
            {
                UniqueId = Guid.NewGuid(),
                FirstName = language == EnumLanguage.French ? "Prénom patient" : "First Name",
                LastName = language == EnumLanguage.French ? "Nom de famille" : "Patient Last Name",
                Gender = PersonGender.Unknown,
                Language = language,
                BirthDate = new DateTime(1904, 11, 10).ToUniversalTime(),
                PatientGroups = new[]
                {
                    new PatientGroupDataContract
                    {
                        Group = new GroupDataContract
                        {
                            Name = language == EnumLanguage.French ? "Nom du groupe" : "Group Name",
                            LongTermCare = new LongTermCareDataContract()
                        },
                        Room = "220",
                        Wing = "C",
                        Bed = "1"
                    }
                },
                AddressHome = new AddressDataContract
                {
                    AddressType = AddressType.Unspecified,
                    City = language == EnumLanguage.French ? "Nom de ville" : "City Name",
                    StreetName = language == EnumLanguage.French ? "Nom de rue" : "Street Name",
                    StreetNumber = 1234,
                    PostalCode = "X1X1X1"
                },
                ContactInfoCollection = new BindingList<ContactInfoDataContract>
                {
                        new ContactInfoDataContract 
                        {
                            Entry = new ContactInfoEntryDataContract
                            {
                                DefaultPhone = 1,
                                TypePhone = Pharmacy.DataContract.Common.TypePhoneContactInfo.Home,
                                TypeValue = "9999999999"
                            }
                        }
                   }
            };

            // The external provider entry is added only when the barcode option is on, so it
            // follows the setting at the moment the contract is built.
            if (DisplaySyranexBarcode)
            {
                patient.ExternalProviders = new[] { new PatientPersonalizationExternalProviderDataContract { Value = ConstantUniqueIds.ProviderDomedicServiceUniqueId.ToString(), Type = PatientPersonalizationType.ProviderDomedicXPillPro } };
            }

            PatientPictureHandler.LoadDefaultPicture(patient);

            return patient;
        }

        /// <summary>
        /// Builds ten sample prescription services for the preview, each with a dosing calendar
        /// laid on columns whose hours come from configuration, and all pointing to the given
        /// patient.
        /// </summary>
        private List<PrescriptionServiceDataContract> GetMockedServices(PatientDataContract patient)
        {
            var services = new List<PrescriptionServiceDataContract>();
            var language = ViewModelFactory.ApplicationContext.ActiveCultureName == "fr-CA" ? EnumLanguage.French : EnumLanguage.English;
            // The four column hours come from the configured HOA calendar, so the sample doses sit
            // at the configured times.
            var hoaConfiguration = ViewModelFactory.ApplicationContext.GetConfiguration<HoaCalendarDefinitionDataContract>(Infrastructure.DataContract.Enum.ConfigurationProperty.HoaCalendarDefinition);
            var morningColumn = new HoaCalendarColumn { Hour = HoaTimeHelper.Morning(hoaConfiguration, null) };
            // The variable names do not match their hours: afternoonColumn takes the Noon hour and
            // noonColumn the Dinner hour. The calendars below use the variables, so every
            // noonColumn dose lands at the Dinner hour.
            var afternoonColumn = new HoaCalendarColumn { Hour = HoaTimeHelper.Noon(hoaConfiguration, null) };
            var noonColumn = new HoaCalendarColumn { Hour = HoaTimeHelper.Dinner(hoaConfiguration, null) };
            var nightColumn = new HoaCalendarColumn { Hour = HoaTimeHelper.Night(hoaConfiguration, null) };
            // Column set in the order morning, Noon hour, Dinner hour, night; each service's
            // calendar takes a Clone of it.
            var columnCollection = new HoaCalendarColumns();
            columnCollection.Add(morningColumn.Clone() as HoaCalendarColumn);
            columnCollection.Add(afternoonColumn.Clone() as HoaCalendarColumn);
            columnCollection.Add(noonColumn.Clone() as HoaCalendarColumn);
            columnCollection.Add(nightColumn.Clone() as HoaCalendarColumn);

            var rowCollection = new HoaCalendarRows();
            // One row with cycle length 1 and index 0, shared through Clone by every cyclic
            // calendar below.
            var cycleRow = new HoaCalendarRow { CycleLength = 1, RowIndex = 0 };
            rowCollection.Add(cycleRow.Clone() as HoaCalendarRow);

            // A single pass. Each service's RxNumber is its position plus index*10, so with index
            // 0 the numbers run 1 to 10.
            var rxCount = 1;
            for (var index = 0; index < rxCount; index++)
            {
                // First service: cyclic calendar with 2.0 in the morning column and 1.0 in the
                // Dinner-hour column; it and the third are the only ones with NumberOfRefills and
                // QtyTotalIssued.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "02251574",
                        ProductName = "APO Ramipril",
                        MedicationForm = "Capsule",
                        MedicationStrength = "5MG",
                        Sig = "1capDejRegHTA",
                        SigDecoded = language == EnumLanguage.French ? "Prenez 1 capsule 1 fois par jour au déjeuner - régulièrement (Pression)" : "Take 1 capsule daily with breakfast - regularly (Pressure)",
                        IndicationDecoded = language == EnumLanguage.French ? "Hypertension" : "Blood pressure",
                        MedicationAppearance = language == EnumLanguage.French ? "Capsule Blanche/Rouge-APO/5" : "White/Red Capsule-APO/5",
                        MedicationGenericName = "ramipril"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 1 },
                        ServiceDate = DateTime.UtcNow,
                        QtyTotalIssued = 60,
                        QtyIssued = 30.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 1 + index*10,
                        QtyPrescribed = 30.0m,
                        NumberOfRefills = 12,
                        PatientUniqueId = patient.UniqueId,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 2.0},
                                new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0}
                            }
                        }
                    }
                });
                // Second service uses a Weekly calendar with seven rows indexed 0 to 6. Its values
                // sit on rows 1 and 5 in the morning and Dinner-hour columns, each pair listed
                // twice, and it carries free-text pack instructions.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "02265540",
                        ProductName = "CRESTOR",
                        MedicationForm = "COMPRIME",
                        MedicationStrength = "5MG",
                        Sig = "1coHsRegChol",
                        SigDecoded =  language == EnumLanguage.French ? "Prenez 1 comprimé 1 fois par jour au coucher - régulièrement (Cholestérol)" : "Take 1 tablet daily at bedtime - regularly (Cholesterol)",
                        IndicationDecoded = language == EnumLanguage.French ? "Cholestérol" : "Cholesterol",
                        MedicationAppearance = language == EnumLanguage.French ? "Comprimé Jaune Rond-ZD 4522 5" : "Yellow Round Tablet-ZD 4522 5",
                        MedicationGenericName = language == EnumLanguage.French ? "rosuvastatine" : "rosuvastatin"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 4 },
                        ServiceDate = DateTime.UtcNow.AddHours(-3),
                        QtyIssued = 28.0m,
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 2 + index*10,
                        PatientUniqueId = patient.UniqueId,
                        QtyPrescribed = 28.0m,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Weekly,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = new HoaCalendarRows { new HoaCalendarRow { CycleLength = 1, RowIndex = 0 }, new HoaCalendarRow { CycleLength = 1, RowIndex = 1 }, new HoaCalendarRow { CycleLength = 1, RowIndex = 2 }, new HoaCalendarRow { CycleLength = 1, RowIndex = 3 }, new HoaCalendarRow { CycleLength = 1, RowIndex = 4 }, new HoaCalendarRow { CycleLength = 1, RowIndex = 5 }, new HoaCalendarRow{ CycleLength = 1, RowIndex = 6 }},
                            Values = new HoaCalendarValues { new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = new HoaCalendarRow { CycleLength = 1, RowIndex = 1}, Value = 1.0}, new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = new HoaCalendarRow { CycleLength = 1, RowIndex = 1 }, Value = 1.0}, new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = new HoaCalendarRow { CycleLength = 1, RowIndex = 5 }, Value = 1.0}, new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = new HoaCalendarRow { CycleLength = 1, RowIndex = 5}, Value = 1.0}},
                            CompliancePackInstructions = language == EnumLanguage.French ? "Prendre une comprimé lundi et vendredi matin. Prenez un autre comprimé au souper le lundi et le vendredi" : "Take one pill monday and friday morning. Take another pill at dinner on Monday and Friday."
                        }
                    }
                });
                // Third service: cyclic, 1.0 in the morning and 1.0 at the Dinner hour, TxNumber
                // 2, with the same refill and total-issued fields as the first.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "02326825",
                        ProductName = "DOM AMLODIPINE",
                        MedicationForm = "Tablet",
                        MedicationStrength = "2.5MG",
                        Sig = "1coDejRegHTA",
                        SigDecoded = language == EnumLanguage.French ? "Prenez 1 comprimé par jour avec le déjeuner - régulièrement (Pression)" : "Take 1 tablet daily with breakfast - regularly (Pressure)",
                        IndicationDecoded = language == EnumLanguage.French ? "Hypertension" : "Blood pressure",
                        MedicationAppearance = language == EnumLanguage.French ? "Comprimé Blanc Octogone-2.5" : "White Octogone Tablet-2.5",
                        MedicationGenericName = "amLODIPine"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 2 },
                        ServiceDate = DateTime.UtcNow.AddHours(-1),
                        QtyTotalIssued = 60,
                        QtyIssued = 30.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 3 + index*10,
                        QtyPrescribed = 30.0m,
                        NumberOfRefills = 12,
                        PatientUniqueId = patient.UniqueId,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0},
                                new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0}
                            }
                        }
                    }
                });
                // Fourth service: cyclic, 2.0 each in the morning and Dinner-hour columns,
                // TxNumber 3.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "02416255",
                        ProductName = "APO ABACAVIR-LAMIVUDINE-ZIDOVUDINE",
                        MedicationForm = "COMPRIME",
                        MedicationStrength = "300+150+300MG",
                        Sig = " 1coBidRegInf",
                        SigDecoded = language == EnumLanguage.French ? "Prenez 1 comprimé 2 fois par jour - régulièrement(Infection)" : "Take 1 tablet twice a day - regularly (Infection)",
                        IndicationDecoded = language == EnumLanguage.French ? "Infection" : "Infection",
                        MedicationAppearance = language == EnumLanguage.French ? "Comprimé Vert Ovale" : "Green Oval Tablet",
                        MedicationGenericName = "abacavir-lamivudine-zidovudine"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 3 },
                        ServiceDate = DateTime.UtcNow.AddHours(-2),
                        QtyIssued = 30.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 4 + index*10,
                        QtyPrescribed = 90.0m,
                        PatientUniqueId = patient.UniqueId,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 2.0},
                                new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 2.0}
                            }
                        }
                    }
                });
                // Fifth service is the only one with the PRN attribute, the case IncludePrn
                // concerns; its calendar has a single 2.0 dose in the morning column.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "02246010",
                        ProductName = "APO METOPROLOL",
                        MedicationForm = "Tablet",
                        MedicationStrength = "25MG",
                        Sig = "1coDsoRegHTA",
                        SigDecoded = language == EnumLanguage.French ? "Prenez 1 comprimé 2 fois par jour au déjeuner et au souper - régulièrement (Pression)" : "Take 1 tablet twice a day at breakfast and dinner - regularly (Pressure)",
                        IndicationDecoded = language == EnumLanguage.French ? "Hypertension" : "Blood pressure",
                        MedicationAppearance = language == EnumLanguage.French ? "Comprimé Blanc Ovale-APO/ME 25-Rainure droite" : "White Oval Tablet-APO/ME 25-Straight scored",
                        MedicationGenericName = language == EnumLanguage.French ? "métoprolol" : "metoprolol"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 5 },
                        ServiceDate = DateTime.UtcNow.AddDays(-1),
                        QtyIssued = 1.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 5 + index*10,
                        PatientUniqueId = patient.UniqueId,
                        QtyPrescribed = 10.0m,
                        Attribute = PrescriptionAttribute.PRN,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 2.0}
                            }
                        }
                    }
                });
                // Sixth service: cyclic, 4.0 in the morning and 4.0 at the Dinner hour, TxNumber
                // 6.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "00594644",
                        ProductName = "STATEX",
                        MedicationForm = "COMPRIME",
                        MedicationStrength = "10MG",
                        Sig = "1coQ4hPrnDou",
                        SigDecoded = language == EnumLanguage.French ? "Prenez 1 comprimé aux 4 heures - au besoin(Douleur)" : "Take 1 tablet every 4 hours - as needed (Pain)",
                        IndicationDecoded = language == EnumLanguage.French ? "Douleur" : "Pain",
                        MedicationAppearance = language == EnumLanguage.French ? "Comprimé Bleu poudre Rond-Logo-Rainure droite" : "Powder blue Round Tablet-Logo-Scored",
                        MedicationGenericName = "morphine"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 6 },
                        ServiceDate = DateTime.UtcNow.AddDays(-1).AddHours(-1),
                        QtyIssued = 30.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 6 + index*10,
                        PatientUniqueId = patient.UniqueId,
                        QtyPrescribed = 100.0m,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 4.0},
                                new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 4.0}
                            }
                        }
                    }
                });
                // Seventh service is the only Monitored one, with a single 1.0 dose in the
                // Dinner-hour column. Its TxNumber is 8 while its RxNumber is 7; Tx and Rx numbers
                // follow different orders across these services.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "02229453",
                        ProductName = "PANTOLOC",
                        MedicationForm = "COMP. ENT.",
                        MedicationStrength = "40MG",
                        Sig = "1coDejReg",
                        SigDecoded =  language == EnumLanguage.French ? "Prenez 1 comprimé par jour avec le déjeuner - régulièrement" : "Take 1 tablet daily with breakfast - regularly",
                        IndicationDecoded = language == EnumLanguage.French ? "Estomac" : "Stomach",
                        MedicationAppearance = language == EnumLanguage.French ? "Comprimé Jaune Ovale-P 40" : "Yellow Oval Tablet-P 40",
                        MedicationGenericName = "pantoprazole"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 8 },
                        ServiceDate = DateTime.UtcNow.AddDays(-3),
                        QtyIssued = 60.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 7 + index*10,
                        PatientUniqueId = patient.UniqueId,
                        QtyPrescribed = 60.0m,
                        Attribute = PrescriptionAttribute.Monitored,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0}
                            }
                        }
                    }
                });
                // Eighth service: cyclic, 1.0 in the morning and 1.0 at the Dinner hour, TxNumber
                // 9.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "02239090",
                        ProductName = "ATACAND",
                        MedicationForm = "COMPRIME",
                        MedicationStrength = "4MG",
                        Sig = "1coDejRegHTA",
                        SigDecoded = language == EnumLanguage.French ? "Prenez 1 comprimé par jour avec le déjeuner - régulièrement" : "Take 1 tablet daily with breakfast - regularly (Pressure)",
                        IndicationDecoded = language == EnumLanguage.French ? "Hypertension" : "Blood pressure",
                        MedicationAppearance = language == EnumLanguage.French ? "Comprimé Blanc Rond-A CF/004-Rainure droite" : "White Round Tablet-A CF/004-Straight scored",
                        MedicationGenericName = language == EnumLanguage.French ? "candésartan" : "candesartan"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 9 },
                        ServiceDate = DateTime.UtcNow.AddDays(-3).AddHours(-1),
                        QtyIssued = 10.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 8 + index*10,
                        PatientUniqueId = patient.UniqueId,
                        QtyPrescribed = 50.0m,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0},
                                new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0}
                            }
                        }
                    }
                });
                // Ninth service: cyclic, a single 2.0 dose in the morning, TxNumber 7.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "02239942",
                        ProductName = "CELEBREX",
                        MedicationForm = "Capsule",
                        MedicationStrength = "200MG",
                        Sig = "1capDieEmAins",
                        SigDecoded = language == EnumLanguage.French ? "Prenez 1 capsule 1 fois par jour avec nourriture ou lait (Enflure - douleur)" : "Take 1 capsule daily with food or milk (Inflammation or pain)",
                        IndicationDecoded = language == EnumLanguage.French ? "Douleur" : "Pain",
                        MedicationAppearance = language == EnumLanguage.French ? "Capsule Blanche/Jaune-7767/200" : "White/Yellow Capsule-7767/200",
                        MedicationGenericName = language == EnumLanguage.French ? "célécoxib" : "celecoxib"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 7 },
                        ServiceDate = DateTime.UtcNow.AddDays(-2),
                        QtyIssued = 15.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 9 + index*10,
                        PatientUniqueId = patient.UniqueId,
                        QtyPrescribed = 90.0m,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 2.0}
                            }
                        }
                    }
                });
                // Tenth service uses all four columns with 1.0 each, the only one placing doses in
                // the Noon-hour and night columns.
                services.Add(new PrescriptionServiceDataContract
                {
                    UniqueId = Guid.NewGuid(),
                    Common = new PrescriptionServiceCommonDataContract
                    {
                        ProductIdentifier = "00342114",
                        ProductName = "TEVA CEPHALEXIN",
                        MedicationForm = "Capsule",
                        MedicationStrength = "500MG",
                        Sig = "1capCc+hs10jInf",
                        SigDecoded = language == EnumLanguage.French ? "Prenez 1 capsule 4 fois par jour avec les repas et au coucher - pour 10 jours (Infection)" : "Take 1 Capsule 4 Times a Day With Meals and at Bedtime - For 10 Days (Infection)",
                        IndicationDecoded = language == EnumLanguage.French ? "Douleur" : "Pain",
                        MedicationAppearance = language == EnumLanguage.French ? "Capsule Orange/Grise-NOVO/500" : "Orange/Gray Capsule-NOVO/500",
                        MedicationGenericName = language == EnumLanguage.French ? "céphalexin" : "cephalexin"
                    },
                    PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract
                    {
                        TxNumber = new TxNumber { Value = 10 },
                        ServiceDate = DateTime.UtcNow.AddDays(-2),
                        QtyIssued = 15.0m
                    },
                    PrescriptionSpecific = new PrescriptionSpecificDataContract
                    {
                        RxNumber = 10 + index*10,
                        PatientUniqueId = patient.UniqueId,
                        QtyPrescribed = 40.0m,
                        HoaCalendar = new HoaCalendarDataContract
                        {
                            Type = HoaCalendarType.Cyclic,
                            Columns = columnCollection.Clone() as HoaCalendarColumns,
                            Rows = rowCollection.Clone() as HoaCalendarRows,
                            Values = new HoaCalendarValues
                            {
                                new HoaCalendarValue {Column = morningColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0},
                                new HoaCalendarValue {Column = afternoonColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0},
                                new HoaCalendarValue {Column = noonColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0},
                                new HoaCalendarValue {Column = nightColumn.Clone() as HoaCalendarColumn, Row = cycleRow.Clone() as HoaCalendarRow, Value = 1.0}
                            }
                        }
                    }
                });
            }

            // A new list on every call, in insertion order, so RxNumber order matches list order.
            return services;
        }

        #endregion
    }
}
