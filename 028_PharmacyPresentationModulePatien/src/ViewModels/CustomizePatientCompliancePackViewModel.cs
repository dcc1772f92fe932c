/*
 * Drives a popup for editing a patient's compliance pack print parameters. A show event supplies a
 * PatientCompliancePackDataContract and a response callback, and LoadData copies the contract into
 * bindable selections, falling back to option lists worked out from the dispensing code and from
 * configuration. A linked printing preference, read through the controller's callback, then
 * overrides the administration type, the cells disposition and the days count. Save writes the
 * selections back into the same contract and hands it to the controller, Reset nulls every stored
 * field after a yes/no confirmation, and Cancel reports a cancelled response. Every exit hides the
 * popup and re-runs InitializeData, so the next show starts from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.Common.Extension;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// One instance serves every showing of the popup, since state is reset on close rather than by
    /// building a new view model.
    /// </summary>
    public class CustomizePatientCompliancePackViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// The contract received with the show event, edited in place and passed back to the
        /// controller. It is null whenever the popup is not open, and Save and Reset do nothing in
        /// that state.
        /// </summary>
        private DataContract.CompliancePack.PatientCompliancePackDataContract _additionalData;
        /// <summary>
        /// The caller's callback, invoked at most once per showing, by Save, Reset (on Yes) or
        /// Cancel, before InitializeData clears it.
        /// </summary>
        private Action<Presentation.Model.SmartPopupResponse<EmptyDataContract>> _responseCallback;

        /// <summary>
        /// Built through the factory only on first use: saving, resetting, or reading a linked
        /// printing preference.
        /// </summary>
        private readonly Lazy<IPatientCompliancePackController> _patientCompliancePackController;

        private bool _isLoading;
        private bool _isLinkedToPrintingPreference;
        private ObservableConcurrentCollection<EnumViewModel<AdministrationType>> _administrationTypeList;
        private AdministrationType? _selectedAdministrationType;
        private AdministrationType? _selectedPreparationSheetAdministrationType;
        private CompliancePackCellsDispositionType? _selectedCellsDispositionType;
        private CompliancePackCellsDispositionType? _selectedPreparationSheetCellsDispositionType;
        private RxSortingOrder _selectedRxSortingOrder;
        private EnumMiddleSecondNameFormat _selectedPatientMiddleSecondNameFormat;
        private short? _daysCount;
        private bool _displayRxNumberingColumn;
        private bool _alternateRowBackground;
        private bool _validatePaperType;

        #endregion Fields

        #region Properties

        private IPatientCompliancePackController PatientCompliancePackController => _patientCompliancePackController.Value;

        /// <summary>
        /// True from the start of LoadData until the printing-preference callback runs. The setter
        /// re-queries CanExecute so Save and Reset stay disabled while loading.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                SaveCommand.RaiseCanExecuteChanged();
                ResetCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Set only when a printing preference was found. While true, Save leaves the contract's
        /// AdministrationType, CellsDispositionType and DaysCount untouched, because those values
        /// came from the preference.
        /// </summary>
        public bool IsLinkedToPrintingPreference
        {
            get { return _isLinkedToPrintingPreference; }
            set
            {
                _isLinkedToPrintingPreference = value;
                RaisePropertyChanged(() => IsLinkedToPrintingPreference);
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<AdministrationType>> AdministrationTypeList
        {
            get { return _administrationTypeList; }
            set
            {
                _administrationTypeList = value;
                RaisePropertyChanged(() => AdministrationTypeList);
            }
        }

        /// <summary>
        /// The disposition options depend on this value, so the setter refreshes the list binding
        /// and then re-validates the current disposition. It keeps the disposition if it is still
        /// offered, otherwise takes the first option. When the type is null the list is empty and
        /// the old disposition is left as is.
        /// </summary>
        public AdministrationType? SelectedAdministrationType
        {
            get
            {
                return _selectedAdministrationType;
            }
            set
            {
                _selectedAdministrationType = value;
                RaisePropertyChanged(() => SelectedAdministrationType);

                // Captured before the list notification so the check compares against the value
                // chosen under the previous list.
                CompliancePackCellsDispositionType? oldSelectedCellsDispositionType = SelectedCellsDispositionType;
                RaisePropertyChanged(() => CellsDispositionTypeList);
                if (CellsDispositionTypeList.Any(cdt => cdt.Value == oldSelectedCellsDispositionType))
                {
                    SelectedCellsDispositionType = oldSelectedCellsDispositionType;
                }
                else if (CellsDispositionTypeList.FirstOrDefault() != null)
                {
                    SelectedCellsDispositionType = CellsDispositionTypeList.FirstOrDefault().Value;
                }
            }
        }

        /// <summary>
        /// Same re-validation for the preparation sheet. For example, moving from BlisterPack with
        /// Filled to any other type leaves only RegularAllTime on offer, so the selection becomes
        /// RegularAllTime.
        /// </summary>
        public AdministrationType? SelectedPreparationSheetAdministrationType
        {
            get
            {
                return _selectedPreparationSheetAdministrationType;
            }
            set
            {
                _selectedPreparationSheetAdministrationType = value;
                RaisePropertyChanged(() => SelectedPreparationSheetAdministrationType);

                CompliancePackCellsDispositionType? oldSelectedPreparationSheetCellsDispositionType = SelectedPreparationSheetCellsDispositionType;
                RaisePropertyChanged(() => PreparationSheetCellsDispositionTypeList);
                if (PreparationSheetCellsDispositionTypeList.Any(cdt => cdt.Value == oldSelectedPreparationSheetCellsDispositionType))
                {
                    SelectedPreparationSheetCellsDispositionType = oldSelectedPreparationSheetCellsDispositionType;
                }
                else if (PreparationSheetCellsDispositionTypeList.FirstOrDefault() != null)
                {
                    SelectedPreparationSheetCellsDispositionType = PreparationSheetCellsDispositionTypeList.FirstOrDefault().Value;
                }
            }
        }

        /// <summary>
        /// Rebuilt on every read from SelectedAdministrationType: BlisterPack offers
        /// RegularAllTime, StartImprint and Filled; any other non-null type offers Filled and
        /// StartImprint; null gives an empty list.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> CellsDispositionTypeList
        {
            get
            {
                var cellsDispositionTypes = new List<CompliancePackCellsDispositionType>();
                if (SelectedAdministrationType != null)
                {
                    if (SelectedAdministrationType == AdministrationType.BlisterPack)
                    {
                        cellsDispositionTypes.Add(CompliancePackCellsDispositionType.RegularAllTime);
                        cellsDispositionTypes.Add(CompliancePackCellsDispositionType.StartImprint);
                        cellsDispositionTypes.Add(CompliancePackCellsDispositionType.Filled);
                    }
                    else
                    {
                        cellsDispositionTypes.Add(CompliancePackCellsDispositionType.Filled);
                        cellsDispositionTypes.Add(CompliancePackCellsDispositionType.StartImprint);
                    }
                }

                return EnumViewModel<CompliancePackCellsDispositionType>
                    .GetItems(cellsDispositionTypes);
            }
        }

        public CompliancePackCellsDispositionType? SelectedCellsDispositionType
        {
            get { return _selectedCellsDispositionType; }
            set
            {
                _selectedCellsDispositionType = value;
                RaisePropertyChanged(() => SelectedCellsDispositionType);
            }
        }

        /// <summary>
        /// Rebuilt on every read from the preparation sheet type: BlisterPack offers RegularAllTime
        /// and Filled, any other non-null type offers only RegularAllTime, and null gives an empty
        /// list.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CompliancePackCellsDispositionType>> PreparationSheetCellsDispositionTypeList
        {
            get
            {
                var cellsDispositionTypes = new List<CompliancePackCellsDispositionType>();
                if (SelectedPreparationSheetAdministrationType != null)
                {
                    if (SelectedPreparationSheetAdministrationType == AdministrationType.BlisterPack)
                    {
                        cellsDispositionTypes.Add(CompliancePackCellsDispositionType.RegularAllTime);
                        cellsDispositionTypes.Add(CompliancePackCellsDispositionType.Filled);
                    }
                    else
                    {
                        cellsDispositionTypes.Add(CompliancePackCellsDispositionType.RegularAllTime);
                    }
                }

                return EnumViewModel<CompliancePackCellsDispositionType>
                    .GetItems(cellsDispositionTypes);
            }
        }

        public CompliancePackCellsDispositionType? SelectedPreparationSheetCellsDispositionType
        {
            get { return _selectedPreparationSheetCellsDispositionType; }
            set
            {
                _selectedPreparationSheetCellsDispositionType = value;
                RaisePropertyChanged(() => SelectedPreparationSheetCellsDispositionType);
            }
        }

        /// <summary>
        /// Every RxSortingOrder value, ordered by display text, in a new collection on each read.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> RxSortingOrderList
        {
            get
            {
                return new ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>>(
                    EnumViewModel<RxSortingOrder>.GetItems().OrderBy(e => e.Text));
            }
        }

        public RxSortingOrder SelectedRxSortingOrder
        {
            get { return _selectedRxSortingOrder; }
            set
            {
                _selectedRxSortingOrder = value;
                RaisePropertyChanged(() => SelectedRxSortingOrder);
            }
        }

        /// <summary>
        /// Every EnumMiddleSecondNameFormat value, with no filtering.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>> PatientMiddleSecondNameFormatList
        {
            get
            {
                return EnumViewModel<EnumMiddleSecondNameFormat>.GetItems();
            }
        }

        public EnumMiddleSecondNameFormat SelectedPatientMiddleSecondNameFormat
        {
            get { return _selectedPatientMiddleSecondNameFormat; }
            set
            {
                _selectedPatientMiddleSecondNameFormat = value;
                RaisePropertyChanged(() => SelectedPatientMiddleSecondNameFormat);
            }
        }

        /// <summary>
        /// Starts at 7 from InitializeData and is replaced by the contract's value, then by a
        /// linked preference's value, which may be null.
        /// </summary>
        public short? DaysCount
        {
            get { return _daysCount; }
            set
            {
                _daysCount = value;
                RaisePropertyChanged(() => DaysCount);
            }
        }

        public bool DisplayRxNumberingColumn
        {
            get { return _displayRxNumberingColumn; }
            set
            {
                _displayRxNumberingColumn = value;
                RaisePropertyChanged(() => DisplayRxNumberingColumn);
            }
        }

        public bool AlternateRowBackground
        {
            get { return _alternateRowBackground; }
            set
            {
                _alternateRowBackground = value;
                RaisePropertyChanged(() => AlternateRowBackground);
            }
        }

        public bool ValidatePaperType
        {
            get { return _validatePaperType; }
            set
            {
                _validatePaperType = value;
                RaisePropertyChanged(() => ValidatePaperType);
            }
        }

        #endregion Properties

        #region Commands

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand ResetCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Order matters here: the callback runs before ClosePopup, because ClosePopup calls
        /// InitializeData, which nulls both _responseCallback and _additionalData.
        /// </summary>
        private void SaveCommandExecute()
        {
            if (_additionalData == null)
            {
                return;
            }

            // A linked preference supplied these three values, so they are not copied into the
            // patient's own parameters.
            if (!IsLinkedToPrintingPreference)
            {
                _additionalData.AdministrationType = SelectedAdministrationType;
                _additionalData.CellsDispositionType = SelectedCellsDispositionType;
                _additionalData.DaysCount = DaysCount;
            }
            _additionalData.PreparationSheetAdministrationType = SelectedPreparationSheetAdministrationType;
            _additionalData.PreparationSheetCellsDispositionType = SelectedPreparationSheetCellsDispositionType;
            _additionalData.RxSorting = SelectedRxSortingOrder;
            _additionalData.PatientMiddleSecondNameFormat = SelectedPatientMiddleSecondNameFormat;
            _additionalData.DisplayRxNumberingColumn = DisplayRxNumberingColumn;
            _additionalData.AlternateRowBackground = AlternateRowBackground;
            _additionalData.ValidatePaperType = ValidatePaperType;
            // The same object that came with the show event is handed to the controller, so the
            // caller's reference also sees the new values.
            PatientCompliancePackController.CreateUpdatePatientCompliancePackParameter(_additionalData);

            _responseCallback?.Invoke(new EmptyDataContract());

            ClosePopup();
        }

        private bool SaveCommandCanExecute()
        {
            return !IsLoading;
        }

        /// <summary>
        /// Nothing changes until the user confirms in a yes/no message popup shown through the
        /// shell popup event.
        /// </summary>
        private void ResetCommandExecute()
        {
            if (_additionalData == null)
            {
                return;
            }

            PrismEvent.ShowShellRibbonMenuSmartPopupEventShowMessage showMessageData = new PrismEvent.ShowShellRibbonMenuSmartPopupEventShowMessage()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                AdditionalData = new Presentation.Model.ShowMessageAdditionalData
                {
                    Title = Resources.CustomizePatientCompliancePackViewModel.ResetConfirmationTitle,
                    Content = Resources.CustomizePatientCompliancePackViewModel.ResetConfirmationContent,
                    YesCommandVisible = true,
                    NoCommandVisible = true,
                }
            };
            // A null response or any answer other than Yes does nothing, and the customize popup
            // stays open.
            showMessageData.ResponseCallback = (response) =>
            {
                if (response?.YesCommandSelected == true)
                {
                    // Every stored field goes back to null. The next LoadData therefore falls back
                    // to the option lists and configured defaults, and the nulled record is still
                    // saved through the controller.
                    _additionalData.AdministrationType = default(AdministrationType?);
                    _additionalData.PreparationSheetAdministrationType = default(AdministrationType?);
                    _additionalData.CellsDispositionType = default(CompliancePackCellsDispositionType?);
                    _additionalData.PreparationSheetCellsDispositionType = default(CompliancePackCellsDispositionType?);
                    _additionalData.RxSorting = default(RxSortingOrder?);
                    _additionalData.PatientMiddleSecondNameFormat = default(EnumMiddleSecondNameFormat?);
                    _additionalData.DaysCount = default(short?);
                    _additionalData.DisplayRxNumberingColumn = default(bool?);
                    _additionalData.AlternateRowBackground = default(bool?);
                    _additionalData.ValidatePaperType = default(bool?);
                    PatientCompliancePackController.CreateUpdatePatientCompliancePackParameter(_additionalData); 

                    _responseCallback?.Invoke(new EmptyDataContract());

                    ClosePopup();
                }
            };
            // The message event is held in a variable of the base event type before publishing, so
            // the publish call is made with ShowShellRibbonMenuSmartPopupEvent as the static type.
            PrismEvent.ShowShellRibbonMenuSmartPopupEvent e = showMessageData;
            EventManager.Publish(e);
        }

        private bool ResetCommandCanExecute()
        {
            return !IsLoading;
        }

        /// <summary>
        /// Also run when the application becomes inactive. With no popup open the null-conditional
        /// skips the callback, but ClosePopup still publishes a hide event.
        /// </summary>
        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(Presentation.Model.SmartPopupResponseExtensions.CancelledResponse<EmptyDataContract>());

            ClosePopup();
        }

        #endregion Commands

        #region Methods

        /// <summary>
        /// Wraps the factory in a Lazy, builds the commands, resets state to defaults, then
        /// subscribes to the inactivity event and to the shell popup event that opens this popup.
        /// </summary>
        public CustomizePatientCompliancePackViewModel(Func<IPatientCompliancePackController> patientCompliancePackControllerFactory)
            : base(nameof(CustomizePatientCompliancePackViewModel))
        {
            _patientCompliancePackController = new Lazy<IPatientCompliancePackController>(patientCompliancePackControllerFactory);

            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            ResetCommand = new DelegateCommand(ResetCommandExecute, ResetCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            InitializeData();

            EventManager.Subscribe<ApplicationInactiveEvent>((e) =>
            {
                CancelCommandExecute();
            });

            // Acts only on show events for this popup type whose runtime type carries exactly this
            // contract and response type. Any other event shape is ignored.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>((e) =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.CustomizePatientCompliancePack)
                {
                    if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<DataContract.CompliancePack.PatientCompliancePackDataContract, EmptyDataContract> data)
                    {
                        _additionalData = data.AdditionalData;
                        _responseCallback = data.ResponseCallback;
                        LoadData(_additionalData);
                    }
                }
            });
        }

        /// <summary>
        /// Hides this popup through the shell popup event, then resets all state so no contract or
        /// callback carries over to the next showing.
        /// </summary>
        private void ClosePopup()
        {
            ShowShellRibbonMenuSmartPopupEvent e = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.CustomizePatientCompliancePack
            };

            EventManager.Publish(e);
            InitializeData();
        }

        /// <summary>
        /// The sorting order and both preparation display flags come from application
        /// configuration, the name format defaults to MiddleName, and DaysCount to 7. Clearing the
        /// administration types empties the disposition lists, and the dispositions are then nulled
        /// explicitly.
        /// </summary>
        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;

            IsLinkedToPrintingPreference = false;
            // An empty list stays in place if the next contract has no dispensing code or an
            // unknown one, and then the administration fallbacks in LoadData pick nothing.
            AdministrationTypeList = new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>();
            SelectedAdministrationType = default(AdministrationType?);
            SelectedPreparationSheetAdministrationType = default(AdministrationType?);
            SelectedCellsDispositionType = default(CompliancePackCellsDispositionType?);
            SelectedPreparationSheetCellsDispositionType = default(CompliancePackCellsDispositionType?);
            SelectedRxSortingOrder = ViewModelFactory.ApplicationContext.GetConfiguration<RxSortingOrder>(ConfigurationProperty.DefaultSortingForPreparationReport);
            SelectedPatientMiddleSecondNameFormat = EnumMiddleSecondNameFormat.MiddleName;
            DaysCount = 7;
            DisplayRxNumberingColumn = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationDisplayRxNumberingColumn);
            AlternateRowBackground = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationAlternateRowBackground);
            ValidatePaperType = false;
        }

        /// <summary>
        /// A null contract returns before IsLoading is set. For each field a stored non-null value
        /// wins, otherwise a fallback applies. Administration types are set before dispositions
        /// because their setters reselect the dispositions, which the stored values then override.
        /// For example, a stored BlisterPack with a null disposition ends on the first blister
        /// option.
        /// </summary>
        private void LoadData(DataContract.CompliancePack.PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack == null)
            {
                return;
            }

            IsLoading = true;
            if (!patientCompliancePack.DispensingCode.IsNullOrEmpty())
            {
                // Looks up the dispensing code among the hardcoded compliance packs. The show
                // handler passes _additionalData as the argument, so this comparison sees the same
                // code.
                var dispensingOption = HardcodedCollections.GetCompliancePacks().FirstOrDefault(cp => cp.UniqueId == _additionalData.DispensingCode);
                if (dispensingOption != null)
                {
                    // The pack's standard dispensing option goes through the printing type to a
                    // CompliancePackType, which decides the administration types on offer.
                    AdministrationTypeList = GetAdministrationTypes(dispensingOption.StandardDispensingOption.ToCompliancePackPrintingType().ToCompliancePackType());
                }
            }

            // A stored value is applied even when it is not in AdministrationTypeList.
            if (patientCompliancePack.AdministrationType != null)
            {
                SelectedAdministrationType = patientCompliancePack.AdministrationType.Value;
            }
            else
            {
                if (AdministrationTypeList.FirstOrDefault() != null)
                {
                    SelectedAdministrationType = AdministrationTypeList.FirstOrDefault().Value;
                }
            }

            if (patientCompliancePack.PreparationSheetAdministrationType != null)
            {
                SelectedPreparationSheetAdministrationType = patientCompliancePack.PreparationSheetAdministrationType.Value;
            }
            else
            {
                // The preparation sheet falls back to the same first administration type as the
                // pack itself.
                if (AdministrationTypeList.FirstOrDefault() != null)
                {
                    SelectedPreparationSheetAdministrationType = AdministrationTypeList.FirstOrDefault().Value;
                }
            }

            if (patientCompliancePack.CellsDispositionType != null)
            {
                SelectedCellsDispositionType = patientCompliancePack.CellsDispositionType.Value;
            }
            else
            {
                if (CellsDispositionTypeList.FirstOrDefault() != null)
                {
                    SelectedCellsDispositionType = CellsDispositionTypeList.FirstOrDefault().Value;
                }
            }

            if (patientCompliancePack.PreparationSheetCellsDispositionType != null)
            {
                SelectedPreparationSheetCellsDispositionType = patientCompliancePack.PreparationSheetCellsDispositionType.Value;
            }
            else
            {
                if (PreparationSheetCellsDispositionTypeList.FirstOrDefault() != null)
                {
                    SelectedPreparationSheetCellsDispositionType = PreparationSheetCellsDispositionTypeList.FirstOrDefault().Value;
                }
            }

            // For these optional fields a null leaves the configured or default value set by
            // InitializeData.
            if (patientCompliancePack.RxSorting != null)
            {
                SelectedRxSortingOrder = patientCompliancePack.RxSorting.Value;
            }

            if (patientCompliancePack.PatientMiddleSecondNameFormat != null)
            {
                SelectedPatientMiddleSecondNameFormat = patientCompliancePack.PatientMiddleSecondNameFormat.Value;
            }

            if (patientCompliancePack.DaysCount != null)
            {
                DaysCount = patientCompliancePack.DaysCount.Value;
            }

            if (patientCompliancePack.DisplayRxNumberingColumn != null)
            {
                DisplayRxNumberingColumn = patientCompliancePack.DisplayRxNumberingColumn.Value;
            }

            if (patientCompliancePack.AlternateRowBackground != null)
            {
                AlternateRowBackground = patientCompliancePack.AlternateRowBackground.Value;
            }

            if (patientCompliancePack.ValidatePaperType != null)
            {
                ValidatePaperType = patientCompliancePack.ValidatePaperType.Value;
            }

            // Get Printing preferences from CompliancePackPrintingPreference, if records exists
            if (patientCompliancePack.PrintingPreference != null && patientCompliancePack.PrintingPreference.UniqueId != Guid.Empty)
            {
                // An empty Guid counts as no preference. IsLoading stays true until the controller
                // invokes the callback.
                PatientCompliancePackController.ReadCompliancePackPrintingPreference(patientCompliancePack.PrintingPreference.UniqueId, OnReadCompliancePackPrintingPreferenceCallback);
            }
            else
            {
                // Called directly with null so IsLoading is still cleared when no preference is
                // linked.
                OnReadCompliancePackPrintingPreferenceCallback(null);
            }
        }

        /// <summary>
        /// A found preference always replaces the administration type, even with null, which
        /// empties the disposition list. The disposition is replaced only when non-null, and
        /// DaysCount is always replaced, possibly by null.
        /// </summary>
        private void OnReadCompliancePackPrintingPreferenceCallback(PrintCompliancePackParamDataContract printingPreference)
        {
            if (printingPreference != null)
            {
                IsLinkedToPrintingPreference = true;
                SelectedAdministrationType = printingPreference.AdministrationType;
                if (printingPreference.CellsDispositionType != null)
                {
                    SelectedCellsDispositionType = printingPreference.CellsDispositionType.Value;
                }
                DaysCount = printingPreference.DaysCount;
            }
            IsLoading = false;
        }

        /// <summary>
        /// An invalid pack type yields an empty list. Otherwise it returns every AdministrationType
        /// except Pouch that IsAdministrationTypeSupported accepts, ordered by enum value.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<AdministrationType>> GetAdministrationTypes(CompliancePackType compliancePackType)
        {
            if (compliancePackType.IsValidDispensingOption())
            {
                return new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>(EnumViewModel<AdministrationType>
                    .GetItems(null, item => item != AdministrationType.Pouch)
                    .Where(d => IsAdministrationTypeSupported(d.Value, compliancePackType)).OrderBy(format => format.Value));
            }
            return new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>();
        }

        /// <summary>
        /// Box is always supported. BlisterPack needs the A4_Blister flag for the pack's printing
        /// type. Any other type keeps printingFormat at its default of 0, and since (x &amp; 0) ==
        /// 0 always holds, it needs only a configured entry for that printing type.
        /// </summary>
        private bool IsAdministrationTypeSupported(AdministrationType administrationType, CompliancePackType compliancePackType)
        {
            CompliancePackPrintingFormat printingFormat = default(CompliancePackPrintingFormat);
            switch (administrationType)
            {
                case AdministrationType.Box:
                    return true;

                case AdministrationType.BlisterPack:
                    printingFormat = CompliancePackPrintingFormat.A4_Blister;
                    break;
            }

            CompliancePackSupportedPrintingFormatsDataContract compliancePackSupportedPrintingFormats
                = ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations);
            // With no activation configuration, everything except Box is unsupported.
            if (compliancePackSupportedPrintingFormats == null)
            {
                return false;
            }

            // Converts the pack type back to a printing type so it can be compared with the
            // configured entries.
            CompliancePackPrintingType selectedPrintingType = compliancePackType.ToStandardDispensingOption().ToCompliancePackPrintingType();
            // A bitwise flag test: an entry whose PrintingFormats includes A4_Blister along with
            // other flags still passes for BlisterPack.
            return (compliancePackSupportedPrintingFormats.CompliancePackSupportedPrintingFormats
                .Exists(cp => (cp.Type == selectedPrintingType) && ((cp.PrintingFormats & printingFormat) == printingFormat)));

        }

        #endregion Methods
    }
}
