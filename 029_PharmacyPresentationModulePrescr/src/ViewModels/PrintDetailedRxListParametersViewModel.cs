/*
 * Backs the parameters popup for printing a detailed prescription list. The constructor subscribes
 * to the shell's popup event. Load resets the defaults and applies the flag carried by the
 * incoming event. OK packs the current choices into a PrintPrescriptionListParamDataContract and
 * publishes a hide event carrying it. Cancel, or the application going inactive, publishes the
 * same hide event with null data. Each quick-date filter and its start/end pair drive one another:
 * picking a preset fills the dates through UpdateDateFilters, and typing a date switches the
 * filter to Customized, or back to All or NoFilter when both dates are cleared. Meanwhile
 * ValidateDates keeps one error per range on the end-date property and refreshes whether OK can
 * run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

using Infrastructure.Common.Enums;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PrintDetailedRxListParametersViewModel, IPrintDetailedRxListParametersViewModel>))]
    public class PrintDetailedRxListParametersViewModel : ContainerViewModel, IPrintDetailedRxListParametersViewModel
    {
        #region Commands

        /// <summary>
        /// Runs OkCanExecute, which is re-evaluated only when ValidateDates, UpdateDateFilters or
        /// the three Include setters that feed AtLeastOneAttributeSelected call
        /// RaiseCanExecuteChanged.
        /// </summary>
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;

        #endregion Commands

        #region Other Properties

        /// <summary>
        /// Copied from the incoming event in Load and sent back unchanged in the OK payload.
        /// </summary>
        private bool _isRxToPrintBasedOnRxSelection;
        /// <summary>
        /// Load sets this to the same incoming flag. When the caller does not ask for
        /// selection-based printing, the option stays unchecked and cannot be turned on.
        /// </summary>
        private bool _isRxToPrintBasedOnRxSelectionEnabled;

        #endregion Other Properties

        #region Rx Filter Properties

        /// <summary>
        /// Preset for the main prescription date range; its choices come from QuickDateFilterList,
        /// which leaves out NoFilter, so this range can never be dropped, only opened up with All.
        /// </summary>
        private QuickDateFilter _allRxQuickDateFilterValue;

        /// <summary>
        /// Bounds of the main range, where null means unbounded; they are written either directly
        /// by the user or by UpdateDateFilters through ref.
        /// </summary>
        private DateTime? _startDate;
        private DateTime? _endDate;

        #endregion Rx Filter Properties

        #region Selection Filters Properties

        /// <summary>
        /// NoFilter here means the antibiotics group is left out of AdditionalAhfsClassGroups; the
        /// same holds for the two groups below.
        /// </summary>
        private QuickDateFilter _antibioticsQuickDateFilterValue;

        private DateTime? _antibioticsStartDate;
        private DateTime? _antibioticsEndDate;

        private QuickDateFilter _anticoagulantsQuickDateFilterValue;

        private DateTime? _anticoagulantsStartDate;
        private DateTime? _anticoagulantsEndDate;

        private QuickDateFilter _corticosteroidsQuickDateFilterValue;

        private DateTime? _corticosteroidsStartDate;
        private DateTime? _corticosteroidsEndDate;

        #endregion Selection Filters Properties

        #region Class constructor

        /// <summary>
        /// The base constructor receives the class name as a string.
        /// </summary>
        public PrintDetailedRxListParametersViewModel()
            : base(typeof(PrintDetailedRxListParametersViewModel).Name)
        {
            // OK is guarded by OkCanExecute, while Cancel has no guard and is always available.
            _okCommand = new DelegateCommand(ExecuteOk, OkCanExecute);
            _cancelCommand = new DelegateCommand(ExecuteCancel);

            // Losing application focus acts like Cancel, so the popup closes and publishes null
            // data.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => ExecuteCancel());

            // Only show requests for this popup type reload the form. A hide event with Show
            // false, like the one ClosePrintDetailedRxListParameters publishes, never triggers
            // Load.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
                {
                    if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintDetailedRxList)
                    {
                        Load(e);
                    }
                });
        }

        #endregion Class constructor

        #region SetDefaultValues

        /// <summary>
        /// Runs through the property setters, so side effects fire. Setting
        /// AllRxQuickDateFilterValue to LastYear fills StartDate and EndDate, and NoFilter on each
        /// group clears its dates. Because every setter returns early on an unchanged value, a
        /// filter already at its default keeps the dates it already has.
        /// </summary>
        protected void SetDefaultValues()
        {
            // Selection-based printing
            IsRxToPrintBasedOnRxSelection = false;
            // Stays disabled unless Load finds incoming data asking for selection-based printing.
            IsRxToPrintBasedOnRxSelectionEnabled = false;

            // Prescription Filters
            AllRxQuickDateFilterValue = QuickDateFilter.LastYear;

            // Selection Filters
            AntibioticsQuickDateFilterValue = QuickDateFilter.NoFilter;
            AnticoagulantsQuickDateFilterValue = QuickDateFilter.NoFilter;
            CorticosteroidsQuickDateFilterValue = QuickDateFilter.NoFilter;

            // Advanced options
            DisplayAllDispenses = true;
            // With regular prescriptions included, AtLeastOneAttributeSelected starts true, so OK
            // begins enabled when there are no errors.
            IncludeRegularRx = true;
            IncludeOtc = false;
            IncludeReferenceRx = false;
            IncludeDeferredRx = false;
            IncludeStoppedRx = false;
            IncludePrn = false;

            PrintPreview = true;

            DetailedRxListGroupingOptionValue = DetailedRxListGroupingOption.IncludeSubTypeInMainGroup;

            DetailedRxListSortingOptionValue = DetailedRxListSortingOption.ProductName;

            Note = String.Empty;
        }

        #endregion SetDefaultValues

        #region Load

        /// <summary>
        /// Always resets to defaults first, so nothing from an earlier opening survives; it then
        /// overlays only the selection flags from the event payload.
        /// </summary>
        public void Load(ShowShellRibbonMenuSmartPopupEvent e)
        {
            SetDefaultValues();

            // If no parameters are given, keep default values
            ShowShellRibbonMenuSmartPopupEventWithData<PrintPrescriptionListParamDataContract> eventWithData = e as
                ShowShellRibbonMenuSmartPopupEventWithData<PrintPrescriptionListParamDataContract>;

            // A plain event without payload fails the as-cast, and the null-conditional turns that
            // into null data, so the defaults stand.
            PrintPrescriptionListParamDataContract data = eventWithData?.AdditionalData;

            if (data == null)
            {
                return;
            }

            // Populate customizable parameters
            IsRxToPrintBasedOnRxSelection = data.IsRxToPrintBasedOnRxSelection;
            // The enabled state mirrors the requested value, so a true request shows the option
            // checked and changeable, and a false one shows it unchecked and locked.
            IsRxToPrintBasedOnRxSelectionEnabled = data.IsRxToPrintBasedOnRxSelection;
        }

        #endregion Load

        #region Command - OK

        public DelegateCommand OkCommand
        {
            get { return _okCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            // Publishes the hide event carrying the filled-in payload; listeners tell OK from
            // Cancel by whether AdditionalData is null.
            ClosePrintDetailedRxListParameters();
        }

        private bool OkCanExecute()
        {
            // Both conditions must hold, so one reversed date range or no Include flag among
            // regular, OTC and reference keeps OK disabled.
            return !HasErrors && AtLeastOneAttributeSelected;
        }

        #endregion Command - OK

        #region Command - Cancel

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            // Passing true makes AdditionalData null, so no parameters are sent back.
            ClosePrintDetailedRxListParameters(true);
        }

        /// <summary>
        /// Builds a hide event for this popup type; on OK it maps the view model's state onto the
        /// data contract.
        /// </summary>
        private void ClosePrintDetailedRxListParameters(bool cancelled = false)
        {
            // Some fields are renamed or inverted on the way out: DisplayAllDispenses true becomes
            // OnlyLastPrescriptionService false, and IncludeRegularRx is sent as
            // IncludeSignedAndVerbal. The main range goes as raw nullable dates, so All yields two
            // null bounds, unlike the class groups below.
            ShowShellRibbonMenuSmartPopupEvent @event = new ShowShellRibbonMenuSmartPopupEventWithData<PrintPrescriptionListParamDataContract>
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintDetailedRxList,
                AdditionalData = !cancelled
                    ? new PrintPrescriptionListParamDataContract
                    {
                        IsRxToPrintBasedOnRxSelection = IsRxToPrintBasedOnRxSelection,

                        // Rx filter
                        StartDate = StartDate,
                        EndDate = EndDate,

                        // Advanced Options
                        OnlyLastPrescriptionService = !DisplayAllDispenses,
                        IncludeSignedAndVerbal = IncludeRegularRx,
                        IncludeOtc = IncludeOtc,
                        IncludeReference = IncludeReferenceRx,
                        IncludeDeferred = IncludeDeferredRx,
                        IncludeStopped = IncludeStoppedRx,
                        IncludePrn = IncludePrn,

                        // Selection filters
                        AdditionalAhfsClassGroups = GetSelectedAhfsClassGroups(),

                        PrintPreview = PrintPreview,
                        DetailedRxListGroupingOptionValue = DetailedRxListGroupingOptionValue,
                        DetailedRxListSortingOptionValue = DetailedRxListSortingOptionValue,
                        Note = Note
                    }
                    : null
            };

            // The same event type that opens the popup, with Show false, tells listeners to close
            // it and read the result.
            EventManager.Publish(@event);
        }

        /// <summary>
        /// Returns a new list, empty but never null when all three groups are on NoFilter, with
        /// groups in the fixed order antibiotics, anticoagulants, corticosteroids. For example,
        /// Antibiotics on LastMonth and the others on NoFilter gives one group spanning a month ago
        /// to today with the antibiotic class values.
        /// </summary>
        private List<AhfsClassGroupDataContract> GetSelectedAhfsClassGroups()
        {
            List<AhfsClassGroupDataContract> additionalAhfsClassGroups = new List<AhfsClassGroupDataContract>();
            // For a group, All is turned into the full DateTime.MinValue to MaxValue span, while
            // every other preset or Customized uses the stored dates, which may still be null.
            if (AntibioticsQuickDateFilterValue != QuickDateFilter.NoFilter)
            {
                additionalAhfsClassGroups.Add(new AhfsClassGroupDataContract
                {
                    StartDate = (AntibioticsQuickDateFilterValue == QuickDateFilter.All) ? DateTime.MinValue : AntibioticsStartDate,
                    EndDate = (AntibioticsQuickDateFilterValue == QuickDateFilter.All) ? DateTime.MaxValue : AntibioticsEndDate,
                    AhfsClasses = HardcodedCollections.Antibiotics.Select(c => c.Value).ToList()
                });
            }
            // Same mapping as antibiotics, using the anticoagulant class values.
            if (AnticoagulantsQuickDateFilterValue != QuickDateFilter.NoFilter)
            {
                additionalAhfsClassGroups.Add(new AhfsClassGroupDataContract
                {
                    StartDate = AnticoagulantsQuickDateFilterValue == QuickDateFilter.All ? DateTime.MinValue : AnticoagulantsStartDate,
                    EndDate = AnticoagulantsQuickDateFilterValue == QuickDateFilter.All ? DateTime.MaxValue : AnticoagulantsEndDate,
                    AhfsClasses = HardcodedCollections.Anticoagulants.Select(c => c.Value).ToList()
                });
            }
            // Same mapping, using the corticosteroid class values.
            if (CorticosteroidsQuickDateFilterValue != QuickDateFilter.NoFilter)
            {
                additionalAhfsClassGroups.Add(new AhfsClassGroupDataContract
                {
                    StartDate = CorticosteroidsQuickDateFilterValue == QuickDateFilter.All ? DateTime.MinValue : CorticosteroidsStartDate,
                    EndDate = CorticosteroidsQuickDateFilterValue == QuickDateFilter.All ? DateTime.MaxValue : CorticosteroidsEndDate,
                    AhfsClasses = HardcodedCollections.Corticosteroids.Select(c => c.Value).ToList()
                });
            }

            return additionalAhfsClassGroups;
        }

        #endregion Command - Cancel

        #region Other Properties

        public bool IsRxToPrintBasedOnRxSelection
        {
            get { return _isRxToPrintBasedOnRxSelection; }
            set
            {
                // Like every property setter here, it returns early on an equal value, so no
                // change notification and no side effects fire.
                if (_isRxToPrintBasedOnRxSelection == value)
                {
                    return;
                }

                _isRxToPrintBasedOnRxSelection = value;
                RaisePropertyChanged(() => IsRxToPrintBasedOnRxSelection);
            }
        }

        public bool IsRxToPrintBasedOnRxSelectionEnabled
        {
            get { return _isRxToPrintBasedOnRxSelectionEnabled; }
            set
            {
                if (_isRxToPrintBasedOnRxSelectionEnabled == value)
                {
                    return;
                }

                _isRxToPrintBasedOnRxSelectionEnabled = value;
                RaisePropertyChanged(() => IsRxToPrintBasedOnRxSelectionEnabled);
            }
        }

        #endregion Other Properties

        #region Rx Filter Properties

        /// <summary>
        /// Builds a new collection on each read; that lets OnLanguageChange force rebuilt,
        /// retranslated items by raising this property.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>> QuickDateFilterList
        {
            get
            {
                return
                    new ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>>(
                        EnumViewModel<QuickDateFilter>.GetItems().Where(
                            f => f.Value != QuickDateFilter.NoFilter));
            }
        }

        /// <summary>
        /// Picking a preset recomputes the dates and clears any date error.
        /// </summary>
        public QuickDateFilter AllRxQuickDateFilterValue
        {
            get { return _allRxQuickDateFilterValue; }
            set
            {
                if (_allRxQuickDateFilterValue == value)
                {
                    return;
                }

                _allRxQuickDateFilterValue = value;
                RaisePropertyChanged(() => AllRxQuickDateFilterValue);

                // Writes the backing fields through ref so the StartDate and EndDate setters do
                // not run, since they would reset this filter to Customized; the two notifications
                // below then update the bound date fields.
                UpdateDateFilters(AllRxQuickDateFilterValue, ref _startDate, ref _endDate, PropertySupport.ExtractPropertyName(() => EndDate));

                RaisePropertyChanged(() => StartDate);
                RaisePropertyChanged(() => EndDate);
            }
        }

        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                if (_startDate == value)
                {
                    return;
                }

                _startDate = value;
                RaisePropertyChanged(() => StartDate);

                // Any bound set means Customized, and clearing both means All. When this changes
                // the filter, its setter calls UpdateDateFilters, which keeps the dates for
                // Customized and sets both to null for All, and also removes the date error.
                AllRxQuickDateFilterValue = StartDate.HasValue || EndDate.HasValue
                                                ? QuickDateFilter.Customized
                                                : QuickDateFilter.All;
                // Must run after the filter assignment, because UpdateDateFilters just cleared the
                // error. The error is keyed on EndDate from both setters, so a reversed range
                // shows in one place.
                ValidateDates(PropertySupport.ExtractPropertyName(() => EndDate), StartDate, EndDate);
            }
        }

        /// <summary>
        /// Mirrors StartDate: any bound means Customized, and two empty bounds mean All, followed
        /// by revalidation.
        /// </summary>
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                if (_endDate == value)
                {
                    return;
                }

                _endDate = value;
                RaisePropertyChanged(() => EndDate);

                AllRxQuickDateFilterValue = StartDate.HasValue || EndDate.HasValue
                                                ? QuickDateFilter.Customized
                                                : QuickDateFilter.All;
                ValidateDates(PropertySupport.ExtractPropertyName(() => EndDate), StartDate, EndDate);
            }
        }

        /// <summary>
        /// The group lists leave out All but include NoFilter. Items are ordered by the value each
        /// maps to in QuickDateFilterForAhfsClasses, not by enum order.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>> QuickDateFilterListForAhfsClasses
        {
            get
            {
                return
                    new ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>>(
                        EnumViewModel<QuickDateFilter>.GetItems()
                            .Where(f => f.Value != QuickDateFilter.All)
                            .OrderBy(i => QuickDateFilterExtensions.QuickDateFilterForAhfsClasses[i.Value]));
            }
        }

        /// <summary>
        /// Same pattern as AllRxQuickDateFilterValue, working on the antibiotics fields and their
        /// EndDate error key.
        /// </summary>
        public QuickDateFilter AntibioticsQuickDateFilterValue
        {
            get { return _antibioticsQuickDateFilterValue; }
            set
            {
                if (_antibioticsQuickDateFilterValue == value)
                {
                    return;
                }

                _antibioticsQuickDateFilterValue = value;
                RaisePropertyChanged(() => AntibioticsQuickDateFilterValue);

                UpdateDateFilters(AntibioticsQuickDateFilterValue, ref _antibioticsStartDate, ref _antibioticsEndDate, PropertySupport.ExtractPropertyName(() => AntibioticsEndDate));

                RaisePropertyChanged(() => AntibioticsStartDate);
                RaisePropertyChanged(() => AntibioticsEndDate);
            }
        }

        public DateTime? AntibioticsStartDate
        {
            get { return _antibioticsStartDate; }
            set
            {
                if (_antibioticsStartDate == value)
                {
                    return;
                }

                _antibioticsStartDate = value;
                RaisePropertyChanged(() => AntibioticsStartDate);

                // Unlike the main range, clearing both dates returns this group to NoFilter, which
                // removes it from the printed selection.
                AntibioticsQuickDateFilterValue = AntibioticsStartDate.HasValue || AntibioticsEndDate.HasValue ? QuickDateFilter.Customized : QuickDateFilter.NoFilter;
                ValidateDates(PropertySupport.ExtractPropertyName(() => AntibioticsEndDate), AntibioticsStartDate, AntibioticsEndDate);
            }
        }

        public DateTime? AntibioticsEndDate
        {
            get { return _antibioticsEndDate; }
            set
            {
                if (_antibioticsEndDate == value)
                {
                    return;
                }

                _antibioticsEndDate = value;
                RaisePropertyChanged(() => AntibioticsEndDate);

                AntibioticsQuickDateFilterValue = AntibioticsStartDate.HasValue || AntibioticsEndDate.HasValue ? QuickDateFilter.Customized : QuickDateFilter.NoFilter;
                ValidateDates(PropertySupport.ExtractPropertyName(() => AntibioticsEndDate), AntibioticsStartDate, AntibioticsEndDate);
            }
        }

        /// <summary>
        /// Same preset-to-dates pattern for the anticoagulants range.
        /// </summary>
        public QuickDateFilter AnticoagulantsQuickDateFilterValue
        {
            get { return _anticoagulantsQuickDateFilterValue; }
            set
            {
                if (_anticoagulantsQuickDateFilterValue == value)
                {
                    return;
                }

                _anticoagulantsQuickDateFilterValue = value;
                RaisePropertyChanged(() => AnticoagulantsQuickDateFilterValue);

                UpdateDateFilters(AnticoagulantsQuickDateFilterValue, ref _anticoagulantsStartDate, ref _anticoagulantsEndDate, PropertySupport.ExtractPropertyName(() => AnticoagulantsEndDate));

                RaisePropertyChanged(() => AnticoagulantsStartDate);
                RaisePropertyChanged(() => AnticoagulantsEndDate);
            }
        }

        public DateTime? AnticoagulantsStartDate
        {
            get { return _anticoagulantsStartDate; }
            set
            {
                if (_anticoagulantsStartDate == value)
                {
                    return;
                }

                _anticoagulantsStartDate = value;
                RaisePropertyChanged(() => AnticoagulantsStartDate);

                // Clearing both anticoagulant dates returns this group to NoFilter.
                AnticoagulantsQuickDateFilterValue = AnticoagulantsStartDate.HasValue || AnticoagulantsEndDate.HasValue ? QuickDateFilter.Customized : QuickDateFilter.NoFilter;
                ValidateDates(PropertySupport.ExtractPropertyName(() => AnticoagulantsEndDate), AnticoagulantsStartDate, AnticoagulantsEndDate);
            }
        }

        public DateTime? AnticoagulantsEndDate
        {
            get { return _anticoagulantsEndDate; }
            set
            {
                if (_anticoagulantsEndDate == value)
                {
                    return;
                }

                _anticoagulantsEndDate = value;
                RaisePropertyChanged(() => AnticoagulantsEndDate);

                AnticoagulantsQuickDateFilterValue = AnticoagulantsStartDate.HasValue || AnticoagulantsEndDate.HasValue ? QuickDateFilter.Customized : QuickDateFilter.NoFilter;
                ValidateDates(PropertySupport.ExtractPropertyName(() => AnticoagulantsEndDate), AnticoagulantsStartDate, AnticoagulantsEndDate);
            }
        }

        /// <summary>
        /// Same preset-to-dates pattern for the corticosteroids range.
        /// </summary>
        public QuickDateFilter CorticosteroidsQuickDateFilterValue
        {
            get { return _corticosteroidsQuickDateFilterValue; }
            set
            {
                if (_corticosteroidsQuickDateFilterValue == value)
                {
                    return;
                }

                _corticosteroidsQuickDateFilterValue = value;
                RaisePropertyChanged(() => CorticosteroidsQuickDateFilterValue);

                UpdateDateFilters(CorticosteroidsQuickDateFilterValue, ref _corticosteroidsStartDate, ref _corticosteroidsEndDate, PropertySupport.ExtractPropertyName(() => CorticosteroidsEndDate));

                RaisePropertyChanged(() => CorticosteroidsStartDate);
                RaisePropertyChanged(() => CorticosteroidsEndDate);
            }
        }

        public DateTime? CorticosteroidsStartDate
        {
            get { return _corticosteroidsStartDate; }
            set
            {
                if (_corticosteroidsStartDate == value)
                {
                    return;
                }

                _corticosteroidsStartDate = value;
                RaisePropertyChanged(() => CorticosteroidsStartDate);

                // Clearing both corticosteroid dates returns this group to NoFilter.
                CorticosteroidsQuickDateFilterValue = CorticosteroidsStartDate.HasValue || CorticosteroidsEndDate.HasValue ? QuickDateFilter.Customized : QuickDateFilter.NoFilter;
                ValidateDates(PropertySupport.ExtractPropertyName(() => CorticosteroidsEndDate), CorticosteroidsStartDate, CorticosteroidsEndDate);
            }
        }

        public DateTime? CorticosteroidsEndDate
        {
            get { return _corticosteroidsEndDate; }
            set
            {
                if (_corticosteroidsEndDate == value)
                {
                    return;
                }

                _corticosteroidsEndDate = value;
                RaisePropertyChanged(() => CorticosteroidsEndDate);

                CorticosteroidsQuickDateFilterValue = CorticosteroidsStartDate.HasValue || CorticosteroidsEndDate.HasValue ? QuickDateFilter.Customized : QuickDateFilter.NoFilter;
                ValidateDates(PropertySupport.ExtractPropertyName(() => CorticosteroidsEndDate), CorticosteroidsStartDate, CorticosteroidsEndDate);
            }
        }

        /// <summary>
        /// Flags only a reversed range, where both dates are set and end is earlier than start.
        /// Equal dates, or a missing bound, pass and remove any earlier error under the same name.
        /// </summary>
        private void ValidateDates(string propertyName, DateTime? startDate, DateTime? endDate)
        {
            // Validate EndDate is at least equal to StartDate
            if (endDate.HasValue && startDate.HasValue && endDate < startDate)
            {
                AddError(propertyName, Resources.PrintDetailedRxListParametersViewModel.EndDateMustBeMoreRecentThanStartDate);
            }
            else
            {
                RemoveError(propertyName);
            }

            // Refreshed on every call because HasErrors feeds OkCanExecute.
            OkCommand.RaiseCanExecuteChanged();
        }

        #endregion Rx Filter Properties

        #region Advanced Options

        /// <summary>
        /// Sent inverted as OnlyLastPrescriptionService in the OK payload.
        /// </summary>
        private bool _displayAllDispenses;

        public bool DisplayAllDispenses
        {
            get { return _displayAllDispenses; }
            set
            {
                if (_displayAllDispenses == value)
                {
                    return;
                }

                _displayAllDispenses = value;
                RaisePropertyChanged(() => DisplayAllDispenses);
            }
        }

        private bool _includeRegularRx;

        /// <summary>
        /// One of the three flags behind AtLeastOneAttributeSelected, so its setter also notifies
        /// that derived property and re-evaluates OK.
        /// </summary>
        public bool IncludeRegularRx
        {
            get { return _includeRegularRx; }
            set
            {
                if (_includeRegularRx == value)
                {
                    return;
                }

                _includeRegularRx = value;
                RaisePropertyChanged(() => IncludeRegularRx);

                RaisePropertyChanged(() => AtLeastOneAttributeSelected);

                OkCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _includeOtc;

        /// <summary>
        /// Also counts toward AtLeastOneAttributeSelected, with the same notifications.
        /// </summary>
        public bool IncludeOtc
        {
            get { return _includeOtc; }
            set
            {
                if (_includeOtc == value)
                {
                    return;
                }

                _includeOtc = value;
                RaisePropertyChanged(() => IncludeOtc);

                RaisePropertyChanged(() => AtLeastOneAttributeSelected);

                OkCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _includeReferenceRx;

        /// <summary>
        /// The third flag counted by AtLeastOneAttributeSelected.
        /// </summary>
        public bool IncludeReferenceRx
        {
            get { return _includeReferenceRx; }
            set
            {
                if (_includeReferenceRx == value)
                {
                    return;
                }

                _includeReferenceRx = value;
                RaisePropertyChanged(() => IncludeReferenceRx);

                RaisePropertyChanged(() => AtLeastOneAttributeSelected);

                OkCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Only regular, OTC and reference count. For example, with only Deferred and PRN checked
        /// this is false and OK stays disabled.
        /// </summary>
        public bool AtLeastOneAttributeSelected => IncludeRegularRx || IncludeOtc || IncludeReferenceRx;

        private bool _includeDeferredRx;

        /// <summary>
        /// Unlike the three flags above, this and the two below do not affect whether OK can run.
        /// </summary>
        public bool IncludeDeferredRx
        {
            get { return _includeDeferredRx; }
            set
            {
                if (_includeDeferredRx == value)
                {
                    return;
                }

                _includeDeferredRx = value;
                RaisePropertyChanged(() => IncludeDeferredRx);
            }
        }

        private bool _includeStoppedRx;

        public bool IncludeStoppedRx
        {
            get { return _includeStoppedRx; }
            set
            {
                if (_includeStoppedRx == value)
                {
                    return;
                }

                _includeStoppedRx = value;
                RaisePropertyChanged(() => IncludeStoppedRx);
            }
        }

        private bool _includePrn;

        public bool IncludePrn
        {
            get { return _includePrn; }
            set
            {
                if (_includePrn == value)
                {
                    return;
                }

                _includePrn = value;
                RaisePropertyChanged(() => IncludePrn);
            }
        }

        #endregion Advanced Options

        #region Print Options

        private bool _printPreview;

        /// <summary>
        /// Passed through unchanged in the payload.
        /// </summary>
        public bool PrintPreview
        {
            get { return _printPreview; }
            set
            {
                if (_printPreview == value)
                {
                    return;
                }

                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }

        private string _note;

        public string Note
        {
            get => _note;
            set
            {
                // Uses ordinal string equality, so a change in case alone still counts as a
                // change.
                if (value == _note)
                {
                    return;
                }

                _note = value;
                RaisePropertyChanged(() => Note);
            }
        }

        /// <summary>
        /// Like the other option lists, it is rebuilt on each read so a language change can refresh
        /// the labels.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<DetailedRxListGroupingOption>> DetailedRxListGroupingOptionList => new ObservableConcurrentCollection<EnumViewModel<DetailedRxListGroupingOption>>(EnumViewModel<DetailedRxListGroupingOption>.GetItems());

        private DetailedRxListGroupingOption _detailedRxListGroupingOptionValue;

        public DetailedRxListGroupingOption DetailedRxListGroupingOptionValue
        {
            get { return _detailedRxListGroupingOptionValue; }
            set
            {
                if (_detailedRxListGroupingOptionValue == value)
                {
                    return;
                }

                _detailedRxListGroupingOptionValue = value;
                RaisePropertyChanged(() => DetailedRxListGroupingOptionValue);
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<DetailedRxListSortingOption>> DetailedRxListSortingOptionList => new ObservableConcurrentCollection<EnumViewModel<DetailedRxListSortingOption>>(EnumViewModel<DetailedRxListSortingOption>.GetItems());

        private DetailedRxListSortingOption _detailedRxListSortingOptionValue;

        public DetailedRxListSortingOption DetailedRxListSortingOptionValue
        {
            get { return _detailedRxListSortingOptionValue; }
            set
            {
                if (_detailedRxListSortingOptionValue == value)
                {
                    return;
                }

                _detailedRxListSortingOptionValue = value;
                RaisePropertyChanged(() => DetailedRxListSortingOptionValue);
            }
        }

        #endregion Print Options

        #region Helper Methods

        /// <summary>
        /// Writes the caller's backing fields through ref and raises no notifications, so callers
        /// raise them. Preset end dates are DateTime.Today at midnight, while start dates come from
        /// DateTime.Now and keep the time of day. For example, LastWeek at 15:30 gives a start
        /// seven days ago at 15:30. AddMonths clamps to the last valid day, so one month back from
        /// the 31st may land on the 30th.
        /// </summary>
        private void UpdateDateFilters(QuickDateFilter quickDateFilterValue, ref DateTime? startDate, ref DateTime? endDate, string propertyName)
        {
            switch (quickDateFilterValue)
            {
                case QuickDateFilter.All:
                    endDate = null;
                    startDate = null;
                    break;
                case QuickDateFilter.LastWeek:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddDays(-7);
                    break;
                case QuickDateFilter.Last2Weeks:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddDays(-14);
                    break;
                case QuickDateFilter.LastMonth:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddMonths(-1);
                    break;
                case QuickDateFilter.Last3Months:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddMonths(-3);
                    break;
                case QuickDateFilter.Last6Months:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddMonths(-6);
                    break;
                case QuickDateFilter.LastYear:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddYears(-1);
                    break;
                // Keeps whatever dates are already there, which lets typed dates survive the
                // switch to Customized.
                case QuickDateFilter.Customized:
                    // do nothing, user can set it manually
                    break;
                // Covers NoFilter and any other value by clearing both bounds.
                default:
                    endDate = null;
                    startDate = null;
                    break;
            }

            // Clear validations errors
            RemoveError(propertyName);
            // The error was removed above with no revalidation here; callers that keep dates, such
            // as the date setters, revalidate afterward.
            OkCommand.RaiseCanExecuteChanged();
        }

        #endregion Helper Methods

        #region Language Property Changed

        /// <summary>
        /// Bound selectors keep showing old labels unless their selection changes. Each selection
        /// is therefore moved to Next(), the lists are re-raised, and the saved values are
        /// restored. Each quick-filter move runs UpdateDateFilters twice, so restoring a preset
        /// recomputes its dates from the current time.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            //In order to refresh the lists, we will select next element in the list and then set again the previous value.

            QuickDateFilter actualAllRxQuickDateFilterValue = AllRxQuickDateFilterValue;
            QuickDateFilter actualAntibioticsQuickDateFilterValue = AntibioticsQuickDateFilterValue;
            QuickDateFilter actualAnticoagulantsQuickDateFilterValue = AnticoagulantsQuickDateFilterValue;
            QuickDateFilter actualCorticosteroidsQuickDateFilterValue = CorticosteroidsQuickDateFilterValue;
            DetailedRxListGroupingOption actualDetailedRxListGroupingOptionValue = DetailedRxListGroupingOptionValue;
            DetailedRxListSortingOption actualDetailedRxListSortingOptionValue = DetailedRxListSortingOptionValue;

            //Manage 'Date' filter selected value.
            AllRxQuickDateFilterValue = AllRxQuickDateFilterValue.Next();

            //Manage 'Selection filter' selected values.
            AntibioticsQuickDateFilterValue = actualAntibioticsQuickDateFilterValue.Next();
            AnticoagulantsQuickDateFilterValue = actualAnticoagulantsQuickDateFilterValue.Next();
            CorticosteroidsQuickDateFilterValue = actualCorticosteroidsQuickDateFilterValue.Next();

            //Manage 'Print options' selected values.
            DetailedRxListGroupingOptionValue = actualDetailedRxListGroupingOptionValue.Next();
            DetailedRxListSortingOptionValue = actualDetailedRxListSortingOptionValue.Next();

            //RaiseProperties
            RaisePropertyChanged(() => QuickDateFilterList);
            RaisePropertyChanged(() => QuickDateFilterListForAhfsClasses);
            RaisePropertyChanged(() => DetailedRxListGroupingOptionList);
            RaisePropertyChanged(() => DetailedRxListSortingOptionList);

            //Rollback selected values.
            AllRxQuickDateFilterValue = actualAllRxQuickDateFilterValue;
            AntibioticsQuickDateFilterValue = actualAntibioticsQuickDateFilterValue;
            AnticoagulantsQuickDateFilterValue = actualAnticoagulantsQuickDateFilterValue;
            CorticosteroidsQuickDateFilterValue = actualCorticosteroidsQuickDateFilterValue;
            DetailedRxListGroupingOptionValue = actualDetailedRxListGroupingOptionValue;
            DetailedRxListSortingOptionValue = actualDetailedRxListSortingOptionValue;
        }

        #endregion Language Property Changed
    }
}
