/*
 * Backs a form that changes several prescriptions in one batch: each editable field has a checkbox
 * flag and a value, and only checked fields are sent. Every setter raises its own change
 * notification and asks the apply command to re-evaluate ApplyModificationsCanExecute, so the
 * button tracks the form as the user edits it. Applying builds a ModifyRxDataContract in which
 * each checked field has its value set and its matching Modified flag raised. Cancelling publishes
 * a null contract instead. Both paths hide the popup, publish ModifyRxEvent and then call
 * ResetParameters, so the next opening starts blank. The prescriber is chosen through an injected
 * search view model whose events keep Prescriber and the search text in sync.
 */
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Validator;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The dropdown lists are cached lazily, and each getter hands out a fresh copy.
    /// OnLanguageChange drops the caches so the lists are rebuilt with the new resource text, and
    /// it also clears the form.
    /// </summary>
    public class BatchRxModificationViewModel : ContainerViewModel
    {
        /// <summary>
        /// Both commands are created once in the constructor and must exist before ResetParameters
        /// runs, because every property setter calls RaiseCanExecuteChanged on the apply command.
        /// </summary>
        private readonly DelegateCommand _applyModificationsCommand;
        private readonly DelegateCommand _cancelCommand;

        /// <summary>
        /// The fields come in pairs: an Is...Checked flag that says whether the field takes part in
        /// the batch, and the value to send; a value whose flag is false is ignored by
        /// ApplyModificationsExecute.
        /// </summary>
        private bool _isBatchManagementStatusChecked;
        /// <summary>
        /// Lazily built cache behind BatchManagementStatusList; it stays null until first read or
        /// until OnLanguageChange clears it.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<BatchManagementStatus?>> _batchManagementStatusList;
        private BatchManagementStatus? _batchManagementStatusSelection;

        private bool _isRxOnMarChartChecked;
        private ObservableConcurrentCollection<EnumViewModel<IncludeExcludeEnum>> _rxOnMarChartList;
        private IncludeExcludeEnum _rxOnMarChartSelection;

        private bool _isPrescriptionInclusionChecked;
        private ObservableConcurrentCollection<EnumViewModel<PrescriptionInclusion?>> _prescriptionInclusionList;
        private PrescriptionInclusion? _prescriptionInclusionSelection;

        private bool _isExternallyPreparedChecked;
        private ObservableConcurrentCollection<EnumViewModel<BoolEnum>> _externallyPreparedList;
        private BoolEnum _externallyPreparedSelection;

        private bool _isQtyIssuedChecked;
        private decimal? _qtyIssued;

        private bool _isNextQtyIssuedChecked;
        private decimal? _nextQtyIssued;

        private bool _isQtyMaxIssuedByServiceChecked;
        private decimal? _qtyMaxIssuedByService;

        private bool _isDaysSupplyChecked;
        private short? _daysSupply;

        private bool _isNextDaysSupplyChecked;
        private short? _nextDaysSupply;

        private bool _isNumberOfRefillsChecked;
        private string _numberOfRefillsString;

        private bool _isMinimumRefillIntervalChecked;
        private short? _minimumRefillInterval;

        private bool _isStopDateChecked;
        private DateTime? _stopDate;

        private bool _isPrescriberChecked;
        private HealthProfessionalDataContract _prescriber;

        /// <summary>
        /// The order matters: the search view model and both commands are assigned before
        /// ResetParameters, because the setters it calls use the apply command and the Prescriber
        /// setter calls into PrescriberSearchViewModel; reversing this would throw a
        /// NullReferenceException.
        /// </summary>
        public BatchRxModificationViewModel(IPrescriberSearchViewModel prescriberSearchViewModel) : base(typeof(BatchRxModificationViewModel).Name)
        {
            PrescriberSearchViewModel = prescriberSearchViewModel;
            // Choosing a search result sets Prescriber, and typing in the search box clears it, so
            // a prescriber is only kept while it matches the displayed search text.
            PrescriberSearchViewModel.SearchResultChosenEvent += OnPrescriberSearchResultChosen;
            PrescriberSearchViewModel.SearchStringChangingEvent += OnPrescriberSearchStringChanging;

            _applyModificationsCommand = new DelegateCommand(ApplyModificationsExecute, ApplyModificationsCanExecute);
            _cancelCommand = new DelegateCommand(CancelExecute);

            // When the application goes inactive the form is dismissed as if Cancel were pressed:
            // a null contract is published and the fields are reset.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelExecute());

            ResetParameters();
        }

        #region Common

        public DelegateCommand ApplyModificationsCommand => _applyModificationsCommand;
        public DelegateCommand CancelCommand => _cancelCommand;

        #endregion

        #region Batch Management

        public bool IsBatchManagementStatusChecked
        {
            get => _isBatchManagementStatusChecked;
            set
            {
                _isBatchManagementStatusChecked = value;
                RaisePropertyChanged(() => IsBatchManagementStatusChecked);
                // Each setter notifies the apply command because ApplyModificationsCanExecute
                // reads every flag and value; without this call the button would keep a stale
                // enabled state.
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<BatchManagementStatus?>> BatchManagementStatusList
        {
            get
            {
                // The list is built once and kept until OnLanguageChange sets the field back to
                // null, so the entry texts follow the UI language at the time of the rebuild.
                if (_batchManagementStatusList == null)
                {
                    // A blank entry with a null value comes first, so the dropdown can show "no
                    // choice"; ApplyModificationsCanExecute treats a null selection as incomplete
                    // while the box is checked.
                    _batchManagementStatusList = new ObservableConcurrentCollection<EnumViewModel<BatchManagementStatus?>>
                    {
                        new EnumViewModel<BatchManagementStatus?> { Text = string.Empty, Value = null }
                    };

                    // The nullable list is filled from the non-nullable enum items, copying text
                    // and value so that the blank null entry and the real values can share one
                    // collection type.
                    foreach (var enumVm in EnumViewModel<BatchManagementStatus>.GetItems())
                    {
                        _batchManagementStatusList.Add(new EnumViewModel<BatchManagementStatus?>
                        {
                            Text = enumVm.Text,
                            Value = enumVm.Value
                        });
                    }
                }

                // Each read returns a new collection that copies the cached entries, so a consumer
                // that changes the returned list does not change the cache or what other readers
                // get.
                return new ObservableConcurrentCollection<EnumViewModel<BatchManagementStatus?>>(_batchManagementStatusList.ToList());
            }
        }

        public BatchManagementStatus? BatchManagementStatusSelection
        {
            get => _batchManagementStatusSelection;
            set
            {
                _batchManagementStatusSelection = value;
                RaisePropertyChanged(() => BatchManagementStatusSelection);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region RX on MAR Chart

        public bool IsRxOnMarChartChecked
        {
            get => _isRxOnMarChartChecked;
            set
            {
                _isRxOnMarChartChecked = value;
                RaisePropertyChanged(() => IsRxOnMarChartChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<IncludeExcludeEnum>> RxOnMarChartList
        {
            get
            {
                // The entry with the value None and empty text plays the role of "no choice" here,
                // because the selection type is not nullable.
                if (_rxOnMarChartList == null)
                {
                    _rxOnMarChartList = new ObservableConcurrentCollection<EnumViewModel<IncludeExcludeEnum>>
                    {
                        new EnumViewModel<IncludeExcludeEnum> { Text = string.Empty, Value = IncludeExcludeEnum.None },
                        new EnumViewModel<IncludeExcludeEnum> { Text = Resources.BatchRxModificationViewModel.Include, Value = IncludeExcludeEnum.Include },
                        new EnumViewModel<IncludeExcludeEnum> { Text = Resources.BatchRxModificationViewModel.Exclude, Value = IncludeExcludeEnum.Exclude }
                    };
                }

                return new ObservableConcurrentCollection<EnumViewModel<IncludeExcludeEnum>>(_rxOnMarChartList.ToList());
            }
        }

        /// <summary>
        /// None counts as unset: ApplyModificationsCanExecute blocks the button while the box is
        /// checked and the selection is None, and ApplyModificationsExecute skips it.
        /// </summary>
        public IncludeExcludeEnum RxOnMarChartSelection
        {
            get => _rxOnMarChartSelection;
            set
            {
                _rxOnMarChartSelection = value;
                RaisePropertyChanged(() => RxOnMarChartSelection);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Prescription Inclusion

        public bool IsPrescriptionInclusionChecked
        {
            get => _isPrescriptionInclusionChecked;
            set
            {
                _isPrescriptionInclusionChecked = value;
                RaisePropertyChanged(() => IsPrescriptionInclusionChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<PrescriptionInclusion?>> PrescriptionInclusionList
        {
            get
            {
                // The list starts with a blank null entry like the batch management list, but here
                // the enum also has its own None value, which stays selectable as a real choice.
                if (_prescriptionInclusionList == null)
                {
                    _prescriptionInclusionList = new ObservableConcurrentCollection<EnumViewModel<PrescriptionInclusion?>>
                    {
                        new EnumViewModel<PrescriptionInclusion?> { Text = string.Empty, Value = null }
                    };

                    foreach (var enumVm in EnumViewModel<PrescriptionInclusion>.GetItems())
                    {
                        // The enum's None item is relabelled with the form's own None resource
                        // text; every other item keeps the text the enum view model provides.
                        _prescriptionInclusionList.Add(new EnumViewModel<PrescriptionInclusion?>
                        {
                            Text = enumVm.Value == PrescriptionInclusion.None ? Resources.BatchRxModificationViewModel.None : enumVm.Text,
                            Value = enumVm.Value
                        });
                    }
                }

                return new ObservableConcurrentCollection<EnumViewModel<PrescriptionInclusion?>>(_prescriptionInclusionList.ToList());
            }
        }

        public PrescriptionInclusion? PrescriptionInclusionSelection
        {
            get => _prescriptionInclusionSelection;
            set
            {
                _prescriptionInclusionSelection = value;
                RaisePropertyChanged(() => PrescriptionInclusionSelection);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Externally Prepared

        public bool IsExternallyPreparedChecked
        {
            get => _isExternallyPreparedChecked;
            set
            {
                _isExternallyPreparedChecked = value;
                RaisePropertyChanged(() => IsExternallyPreparedChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<BoolEnum>> ExternallyPreparedList
        {
            get
            {
                if (_externallyPreparedList == null)
                {
                    // BoolEnum.None with empty text is the unset entry; Yes and No map to True and
                    // False, which ApplyModificationsExecute turns into the ExternallyPrepared
                    // boolean.
                    _externallyPreparedList = new ObservableConcurrentCollection<EnumViewModel<BoolEnum>>
                    {
                        new EnumViewModel<BoolEnum> { Text = string.Empty, Value = BoolEnum.None },
                        new EnumViewModel<BoolEnum> { Text = Resources.BatchRxModificationViewModel.Yes, Value = BoolEnum.True },
                        new EnumViewModel<BoolEnum> { Text = Resources.BatchRxModificationViewModel.No, Value = BoolEnum.False }
                    };
                }

                return new ObservableConcurrentCollection<EnumViewModel<BoolEnum>>(_externallyPreparedList.ToList());
            }
        }

        public BoolEnum ExternallyPreparedSelection
        {
            get => _externallyPreparedSelection;
            set
            {
                _externallyPreparedSelection = value;
                RaisePropertyChanged(() => ExternallyPreparedSelection);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Qty Issued

        public bool IsQtyIssuedChecked
        {
            get => _isQtyIssuedChecked;
            set
            {
                _isQtyIssuedChecked = value;
                RaisePropertyChanged(() => IsQtyIssuedChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// No range check is made here; when the box is checked the value, including null, is
        /// copied into the contract as is.
        /// </summary>
        public decimal? QtyIssued
        {
            get => _qtyIssued;
            set
            {
                _qtyIssued = value;
                RaisePropertyChanged(() => QtyIssued);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Next Qty Issued

        public bool IsNextQtyIssuedChecked
        {
            get => _isNextQtyIssuedChecked;
            set
            {
                _isNextQtyIssuedChecked = value;
                RaisePropertyChanged(() => IsNextQtyIssuedChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public decimal? NextQtyIssued
        {
            get => _nextQtyIssued;
            set
            {
                _nextQtyIssued = value;
                RaisePropertyChanged(() => NextQtyIssued);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Qty Max Issued By Service

        public bool IsQtyMaxIssuedByServiceChecked
        {
            get => _isQtyMaxIssuedByServiceChecked;
            set
            {
                _isQtyMaxIssuedByServiceChecked = value;
                RaisePropertyChanged(() => IsQtyMaxIssuedByServiceChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public decimal? QtyMaxIssuedByService
        {
            get => _qtyMaxIssuedByService;
            set
            {
                _qtyMaxIssuedByService = value;
                RaisePropertyChanged(() => QtyMaxIssuedByService);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Days Supply

        public bool IsDaysSupplyChecked
        {
            get => _isDaysSupplyChecked;
            set
            {
                _isDaysSupplyChecked = value;
                RaisePropertyChanged(() => IsDaysSupplyChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public short? DaysSupply
        {
            get => _daysSupply;
            set
            {
                _daysSupply = value;
                RaisePropertyChanged(() => DaysSupply);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Next Days Supply

        public bool IsNextDaysSupplyChecked
        {
            get => _isNextDaysSupplyChecked;
            set
            {
                _isNextDaysSupplyChecked = value;
                RaisePropertyChanged(() => IsNextDaysSupplyChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public short? NextDaysSupply
        {
            get => _nextDaysSupply;
            set
            {
                _nextDaysSupply = value;
                RaisePropertyChanged(() => NextDaysSupply);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Number Of Refills

        public bool IsNumberOfRefillsChecked
        {
            get => _isNumberOfRefillsChecked;
            set
            {
                _isNumberOfRefillsChecked = value;
                RaisePropertyChanged(() => IsNumberOfRefillsChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The setter stores the text in upper case, so input such as "ni" is kept as "NI" and
        /// matches the literal tested by IsStopDateWarningVisible.
        /// </summary>
        public string NumberOfRefillsString
        {
            get => _numberOfRefillsString;
            set
            {
                _numberOfRefillsString = value?.ToUpper();
                RaisePropertyChanged(() => NumberOfRefillsString);
                // IsStopDateWarningVisible depends on this text, so its notification is raised
                // here as well as when StopDate changes.
                RaisePropertyChanged(() => IsStopDateWarningVisible);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Minimum Refill Interval

        public bool IsMinimumRefillIntervalChecked
        {
            get => _isMinimumRefillIntervalChecked;
            set
            {
                _isMinimumRefillIntervalChecked = value;
                RaisePropertyChanged(() => IsMinimumRefillIntervalChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        public short? MinimumRefillInterval
        {
            get => _minimumRefillInterval;
            set
            {
                _minimumRefillInterval = value;
                RaisePropertyChanged(() => MinimumRefillInterval);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Stop Date

        public bool IsStopDateChecked
        {
            get => _isStopDateChecked;
            set
            {
                _isStopDateChecked = value;
                RaisePropertyChanged(() => IsStopDateChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The stored value is the date picked by the user; ApplyModificationsExecute shifts it by
        /// one day when it builds the contract.
        /// </summary>
        public DateTime? StopDate
        {
            get => _stopDate;
            set
            {
                _stopDate = value;
                RaisePropertyChanged(() => StopDate);
                RaisePropertyChanged(() => IsStopDateWarningVisible);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// This is true only when no stop date is entered and the refill text is exactly "NI" after
        /// upper-casing. ApplyModificationsCanExecute blocks the button whenever it is true,
        /// whichever boxes are checked.
        /// </summary>
        public bool IsStopDateWarningVisible => !StopDate.HasValue && NumberOfRefillsString == "NI";

        #endregion

        #region Prescriber

        public bool IsPrescriberChecked
        {
            get => _isPrescriberChecked;
            set
            {
                _isPrescriberChecked = value;
                RaisePropertyChanged(() => IsPrescriberChecked);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Setting the prescriber also rewrites the search box text through
        /// RefreshPrescriberSearchString, so the box and the property show the same prescriber.
        /// </summary>
        public HealthProfessionalDataContract Prescriber
        {
            get => _prescriber;
            set
            {
                _prescriber = value;
                RaisePropertyChanged(() => Prescriber);
                ApplyModificationsCommand.RaiseCanExecuteChanged();
                RefreshPrescriberSearchString();
            }
        }

        public IPrescriberSearchViewModel PrescriberSearchViewModel { get; private set; }

        /// <summary>
        /// A choice with no value is ignored, and a value that is not a
        /// HealthProfessionalDataContract leaves the current prescriber unchanged.
        /// </summary>
        private void OnPrescriberSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice?.Value == null)
            {
                return;
            }

            if (e.Choice.Value is HealthProfessionalDataContract prescriber)
            {
                Prescriber = prescriber;
            }
        }

        /// <summary>
        /// Clearing goes through the Prescriber setter, so the apply command is re-evaluated and
        /// stays disabled while the prescriber box is checked until a new result is chosen.
        /// </summary>
        private void OnPrescriberSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            if (Prescriber != null)
            {
                Prescriber = null;
            }
        }

        /// <summary>
        /// A null prescriber empties the search text. Otherwise the text becomes the formatted name
        /// and licence, and the prescriber's UniqueId is passed along with it.
        /// </summary>
        private void RefreshPrescriberSearchString()
        {
            if (Prescriber == null)
            {
                PrescriberSearchViewModel.SetSearchStringValue(string.Empty, false, false, null);
                return;
            }

            PrescriberSearchViewModel.SetSearchStringValue(
                PrescriptionFormatter.GetStringFormattedPrescriberNameAndLicence(Prescriber),
                false,
                false,
                Prescriber.UniqueId);
        }

        #endregion

        /// <summary>
        /// The contract starts with every Modified flag unset, and each block below sets one flag
        /// only when its box is checked and its value is usable, so unchecked fields stay
        /// unflagged.
        /// </summary>
        private void ApplyModificationsExecute()
        {
            var modifyRxDataContract = new ModifyRxDataContract();

            // The HasValue check repeats a condition from ApplyModificationsCanExecute, so a
            // checked box with the blank entry selected is not sent.
            if (IsBatchManagementStatusChecked)
            {
                if (BatchManagementStatusSelection.HasValue)
                {
                    modifyRxDataContract.BatchManagementStatusModified = true;
                    modifyRxDataContract.BatchManagementStatus = BatchManagementStatusSelection.Value;
                }
            }

            // Only Include and Exclude reach the contract: Include gives IncludeInMar true and
            // Exclude gives false, while None leaves the field unflagged.
            if (IsRxOnMarChartChecked && RxOnMarChartSelection != IncludeExcludeEnum.None)
            {
                modifyRxDataContract.RxOnMarChartModified = true;
                modifyRxDataContract.IncludeInMar = RxOnMarChartSelection == IncludeExcludeEnum.Include;
            }

            if (IsPrescriptionInclusionChecked)
            {
                if (PrescriptionInclusionSelection.HasValue)
                {
                    modifyRxDataContract.PrescriptionInclusionModified = true;
                    // Both flags are derived from one selection, so at most one of them is true;
                    // with the None selection both are false while PrescriptionInclusionModified
                    // is still true.
                    modifyRxDataContract.IncludeInCompliancePack = PrescriptionInclusionSelection.GetValueOrDefault() == PrescriptionInclusion.IncludeCompliancePack;
                    modifyRxDataContract.ExcludeInCompliancePack = PrescriptionInclusionSelection.GetValueOrDefault() == PrescriptionInclusion.ExcludeCompliancePack;
                }
            }

            if (IsExternallyPreparedChecked && ExternallyPreparedSelection != BoolEnum.None)
            {
                modifyRxDataContract.ExternallyPreparedModified = true;
                modifyRxDataContract.ExternallyPrepared = ExternallyPreparedSelection == BoolEnum.True;
            }

            // Unlike the dropdown fields, the numeric fields are sent whenever their box is
            // checked, so an empty input goes out flagged as modified with a null value.
            if (IsQtyIssuedChecked)
            {
                modifyRxDataContract.QtyIssuedModified = true;
                modifyRxDataContract.QtyIssued = QtyIssued;
            }

            if (IsNextQtyIssuedChecked)
            {
                modifyRxDataContract.NextQtyIssuedModified = true;
                modifyRxDataContract.NextQtyIssued = NextQtyIssued;
            }

            if (IsQtyMaxIssuedByServiceChecked)
            {
                modifyRxDataContract.QtyMaxIssuedByServiceModified = true;
                modifyRxDataContract.QtyMaxIssuedByService = QtyMaxIssuedByService;
            }

            if (IsDaysSupplyChecked)
            {
                modifyRxDataContract.DaysSupplyModified = true;
                modifyRxDataContract.DaysSupply = DaysSupply;
            }

            if (IsNextDaysSupplyChecked)
            {
                modifyRxDataContract.NextDaysSupplyModified = true;
                modifyRxDataContract.NextDaysSupply = NextDaysSupply;
            }

            // The refill text must first pass IsValidNumberOfRefills. Text that parses as an
            // integer is sent as that number; validated text that does not parse, such as "NI", is
            // sent as null with the flag still set.
            if (IsNumberOfRefillsChecked && IsValidNumberOfRefills())
            {
                modifyRxDataContract.NumberOfRefillsModified = true;
                if (int.TryParse(NumberOfRefillsString, out var parsedNumberOfRefills))
                {
                    modifyRxDataContract.NumberOfRefills = parsedNumberOfRefills;
                }
                else
                {
                    modifyRxDataContract.NumberOfRefills = null;
                }
            }

            if (IsMinimumRefillIntervalChecked)
            {
                modifyRxDataContract.MinimumRefillIntervalModified = true;
                modifyRxDataContract.MinimumRefillInterval = MinimumRefillInterval;
            }

            if (IsStopDateChecked)
            {
                modifyRxDataContract.StopDateModified = true;
                // The picked date is sent one day later, so a stop date on day D reaches the
                // contract as day D plus one. An empty date stays null and is still flagged as
                // modified.
                modifyRxDataContract.StopDate = StopDate?.AddDays(1);
            }

            // A checked prescriber box with no prescriber adds nothing;
            // ApplyModificationsCanExecute already keeps the button disabled in that state.
            if (IsPrescriberChecked && Prescriber != null)
            {
                modifyRxDataContract.PrescriberModified = true;
                modifyRxDataContract.Prescriber = Prescriber;
            }

            // Publishing also resets the form, so the values read above must all be copied into
            // the contract before this call.
            PublishModifyRxEvent(modifyRxDataContract);
        }

        /// <summary>
        /// The button needs at least one checked box. In addition, each checked dropdown must have
        /// a real selection, a checked refill count must validate, a checked prescriber must be
        /// set, and the stop-date warning must be hidden.
        /// </summary>
        private bool ApplyModificationsCanExecute() => (IsBatchManagementStatusChecked ||
            IsRxOnMarChartChecked ||
            IsPrescriptionInclusionChecked ||
            IsExternallyPreparedChecked ||
            IsQtyIssuedChecked ||
            IsNextQtyIssuedChecked ||
            IsQtyMaxIssuedByServiceChecked ||
            IsDaysSupplyChecked ||
            IsNextDaysSupplyChecked ||
            IsNumberOfRefillsChecked ||
            IsMinimumRefillIntervalChecked ||
            IsStopDateChecked ||
            IsPrescriberChecked) &&
            (!IsBatchManagementStatusChecked || BatchManagementStatusSelection.HasValue) &&
            (!IsRxOnMarChartChecked || RxOnMarChartSelection != IncludeExcludeEnum.None) &&
            (!IsPrescriptionInclusionChecked || PrescriptionInclusionSelection.HasValue) &&
            (!IsExternallyPreparedChecked || ExternallyPreparedSelection != BoolEnum.None) &&
            (!IsNumberOfRefillsChecked || IsValidNumberOfRefills()) &&
            (!IsPrescriberChecked || Prescriber != null) &&
            !IsStopDateWarningVisible;

        /// <summary>
        /// A null contract tells ModifyRxEvent subscribers that nothing is to be changed; the popup
        /// is still hidden and the form reset.
        /// </summary>
        private void CancelExecute()
        {
            PublishModifyRxEvent(null);
        }

        /// <summary>
        /// Validate is set only on a real contract. The popup is hidden before ModifyRxEvent is
        /// published, and the fields are cleared after both events, so handlers receive the
        /// contract before the form is reset.
        /// </summary>
        private void PublishModifyRxEvent(ModifyRxDataContract modifyRxDataContract)
        {
            if (modifyRxDataContract != null)
            {
                modifyRxDataContract.Validate = true;
            }

            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.RxManageInBatch });
            EventManager.Publish(new ModifyRxEvent { ModifyRxDataContract = modifyRxDataContract });

            ResetParameters();
        }

        /// <summary>
        /// Each assignment goes through its property setter, so the view is notified and the apply
        /// command re-evaluated for every field; after this, with all boxes unchecked, the command
        /// cannot execute.
        /// </summary>
        private void ResetParameters()
        {
            IsBatchManagementStatusChecked = false;
            BatchManagementStatusSelection = null;

            IsRxOnMarChartChecked = false;
            RxOnMarChartSelection = IncludeExcludeEnum.None;

            IsPrescriptionInclusionChecked = false;
            PrescriptionInclusionSelection = null;

            IsExternallyPreparedChecked = false;
            ExternallyPreparedSelection = BoolEnum.None;

            IsQtyIssuedChecked = false;
            QtyIssued = null;

            IsNextQtyIssuedChecked = false;
            NextQtyIssued = null;

            IsQtyMaxIssuedByServiceChecked = false;
            QtyMaxIssuedByService = null;

            IsDaysSupplyChecked = false;
            DaysSupply = null;

            IsNextDaysSupplyChecked = false;
            NextDaysSupply = null;

            IsNumberOfRefillsChecked = false;
            NumberOfRefillsString = null;

            IsMinimumRefillIntervalChecked = false;
            MinimumRefillInterval = null;

            IsStopDateChecked = false;
            StopDate = null;

            IsPrescriberChecked = false;
            Prescriber = null;
            // Setting Prescriber to null already empties the search text; the remaining search
            // results are cleared here so an earlier list does not reappear.
            PrescriberSearchViewModel.ClearSearchResults(false);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Reset the collections, so that their translations are refreshed
            _batchManagementStatusList = null;
            _rxOnMarChartList = null;
            _prescriptionInclusionList = null;
            _externallyPreparedList = null;

            RaisePropertyChanged(() => BatchManagementStatusList);
            RaisePropertyChanged(() => RxOnMarChartList);
            RaisePropertyChanged(() => PrescriptionInclusionList);
            RaisePropertyChanged(() => ExternallyPreparedList);

            // The selections are cleared as well, so no selected value is left pointing into a
            // list that has just been replaced.
            ResetParameters();
        }

        /// <summary>
        /// Null, empty or whitespace text is invalid before the validator runs. Otherwise the text
        /// is valid only when NumberOfRefillsValidator returns ValidationResult.ValidResult for the
        /// current UI culture.
        /// </summary>
        private bool IsValidNumberOfRefills() => (!string.IsNullOrWhiteSpace(NumberOfRefillsString) && new NumberOfRefillsValidator().Validate(NumberOfRefillsString, CultureInfo.CurrentUICulture) == ValidationResult.ValidResult);
    }
}
