/*
 * Holds the filter state, loading flags, commands, constructor and event handlers of the
 * prescription tree view model. The constructor wraps each injected factory in a Lazy, registers
 * three gather commands with shared composite commands and subscribes to events. DIS events are
 * subscribed only when DIS is activated. It also attaches VisibleFilter to the default collection
 * views of five prescription lists. Setting the filter type, period or dates runs
 * ApplyClientFilters, and a filter-type change also re-raises an apply-filter event that carries
 * the ids of the selected item. The loading flags and the DIS continuation fan out
 * property-changed notices to the properties that are built from them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Common;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Commands;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Behaviors;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        #region Commands

        public DelegateCommand<ServiceTreeItemViewModel> ItemDoubleClicked { get; set; }
        /// <summary>
        /// Created in the constructor with DoPaginationLoadNextCanExecute as its guard, and
        /// re-queried whenever DisQueryContinuation changes, so the button follows the pagination
        /// state.
        /// </summary>
        public DelegateCommand PaginationLoadNextCommand { get; private set; }
        public DelegateCommand ApplyDisFilterCommand { get; private set; }
        /// <summary>
        /// Calls RefreshFilters(true), the same call the F5 shortcut handler makes.
        /// </summary>
        public DelegateCommand RefreshFiltersCommand { get; private set; }

        #endregion

        #region Public Methods

        private object AllPrescriptionsLock = new object();

        /// <summary>
        /// Copies the ids of the selected row into the event argument, keeps the filter for later
        /// refreshes, sets both loading flags and re-raises the argument as this view model's own
        /// ApplyFilterEvent with the same source identifier. The flags are set before the event is
        /// raised, so bindings already show the loading state when listeners start the reload.
        /// </summary>
        private void ApplyPrescriptionFilter(PrescriptionFilterViewModelEvent.ApplyFilterEvent applyFilterEvent)
        {
            // Filtering is switched off here and this method does not switch it back on.
            IsFilteringEnabled = false;

            //Keep id's of selected item in UI
            var selectedItem = GetSelectedItem();

            // With no selection, the argument keeps whatever selection ids it already carried.
            if (selectedItem != null)
            {
                applyFilterEvent.Argument.SelectedPrescriptionIdentifier = (KeyIdentifier)selectedItem.PrescriptionIdentifier;
                applyFilterEvent.Argument.SelectedPrescriptionServiceUniqueId = (KeyIdentifier)selectedItem.PrescriptionServiceUniqueId;
            }

            //We need to keep filter to apply after refresh
            _prescriptionFilter = applyFilterEvent.Argument.Filter;
            RaisePropertyChanged(() => PrescriptionFilterInfo);
            LoadingData = true;
            LoadingPageDisSummary = true;
            Raise(new PrescriptionServiceTreeViewViewModelEvent.ApplyFilterEvent(applyFilterEvent.EventSourceIdentifier, applyFilterEvent.Argument));
        }

        private void OnRxProfileLoadingEvent(bool loading)
        {
            PrescriptionNumberSearchViewModel.DoPrescriptionNumberSearchOnRxProfileLoading(loading);
        }

        /// <summary>
        /// Keeps ChildViewModelCollection in step with one of the prescription lists. Only
        /// LastServiceTreeItemViewModel children are removed, and only Remove and Reset actions are
        /// handled; Add, Replace and Move change nothing here.
        /// </summary>
        private void PrescriptionListCollectionChangedEvent(ObservableConcurrentCollection<ServiceTreeItemViewModel> source, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            switch (notifyCollectionChangedEventArgs.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                    foreach (LastServiceTreeItemViewModel removedItem in notifyCollectionChangedEventArgs.OldItems.OfType<LastServiceTreeItemViewModel>().ToList())
                    {
                        ChildViewModelCollection.Remove(removedItem);
                    }
                   break;

                case NotifyCollectionChangedAction.Reset:
                    // A Reset carries no OldItems, so every child is checked against the list that
                    // raised the event. The ToList snapshot is needed because the loop removes
                    // from the collection it walks, and removing during enumeration would throw.
                    foreach (LastServiceTreeItemViewModel item in ChildViewModelCollection.OfType<LastServiceTreeItemViewModel>().ToList())
                    {
                        // Only children whose group resolves to the reset list are dropped, so
                        // children that belong to the other lists stay.
                        if (GetCollectionBasedOnGroup(item) == source)
                        {
                            ChildViewModelCollection.Remove(item);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        ///Call search without parameters when not loading
        /// </summary>
        private void ClearSearchResult()
        {
            if (!_isLoading)
                PrescriptionNumberSearchViewModel.DoPrescriptionNumberSearch();
        }

        #endregion

        #region public properties

        /// <summary>
        /// The notices fire only on a real change. PrescriptionsFound and the per-list found flags
        /// are notified together with the flag, so their bindings re-read when loading starts or
        /// ends.
        /// </summary>
        public bool LoadingData
        {
            get
            {
                return _loadingData;
            }
            set
            {
                if (_loadingData != value)
                {
                    _loadingData = value;
                    RaisePropertyChanged(() => LoadingData);
                    RaisePropertyChanged(() => PrescriptionsFound);
                    RaiseListsPrescriptionFoundChanged();
                }
            }
        }

        public bool LoadingDataDis
        {
            get
            {
                return _loadingDataDis;
            }
            set
            {
                // Setting true always goes through on a change. Going from true to false while the
                // continuation is null returns early, so the flag stays true and no notices are
                // raised.
                if (_loadingDataDis != value)
                {
                    //If currently loading and no DisPrescriptions Items found.  Avoid to reload empty list
                    // ie: Apply Quick Shortcut on a new PMS patient
                    if (DisQueryContinuationIsNull && !value)
                        return;

                    _loadingDataDis = value;
                    RaisePropertyChanged(() => LoadingDataDis);
                    RaisePropertyChanged(() => PrescriptionsFoundInDisList);
					RaisePropertyChanged(() => PrescriptionsPaginatedWarningMessageVisible);
                    RaisePropertyChanged(() => PrescriptionDisListHeaderCount);
                }
            }
        }

        public int QuickShortcutComboBoxColumnSpan
        {
            get
            {
                // The combo box spans two columns when the filter panel is hidden, and one column
                // when it is shown.
                return !IsFilterPanelVisible ? 2 : 1;
            }
        }

        public bool IsFilterPanelVisible
        {
            get
            {
                return _isFilterPanelVisible;
            }
            set
            {
                // There is no equality check, so every assignment, even of the same value,
                // re-notifies the three dependent visibility properties.
                _isFilterPanelVisible = value;
                RaisePropertyChanged(() => IsFilterPanelVisible);
                RaisePropertyChanged(() => DisplayDeleteRxIsVisible);
                RaisePropertyChanged(() => QuickShortcutComboBoxColumnSpan);
                RaisePropertyChanged(() => IsRxAssessComplianceVisible);
            }
        }

        public bool IsFilteringEnabled
        {
            get
            {
                return _isFilteringEnabled;
            }
            // Only this class writes the flag; ApplyPrescriptionFilter turns it off.
            private set
            {
                _isFilteringEnabled = value;
                RaisePropertyChanged(() => IsFilteringEnabled);
            }
        }

        public bool IsRxAssessComplianceVisible
        {
            get
            {
                // The compliance option needs the panel shown, an active patient of type Patient
                // or Animal, and at least one prescription in the main list; a null list or an
                // empty one hides it.
                return IsFilterPanelVisible && ViewModelFactory.ApplicationContext.ActivePatient != null &&
                       (ViewModelFactory.ApplicationContext.ActivePatient.Type == PersonType.Patient ||
                        ViewModelFactory.ApplicationContext.ActivePatient.Type == PersonType.Animal) && PrescriptionMainList != null &&
                       PrescriptionMainList.Any();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<PrescriptionFilterType>> PrescriptionFilterTypeValues
        {
            get
            {
                // Built on the first read from the enum and its converter, then cached for later
                // reads.
                return _prescriptionFilterTypeValues ?? (_prescriptionFilterTypeValues = EnumViewModel<PrescriptionFilterType>.GetItems(new PrescriptionFilterTypeConverter()));
            }
        }

        public PrescriptionFilterType PrescriptionFilterType
        {
            get { return _prescriptionFilterType; }
            set
            {
                // The constructor writes the backing field directly, so no filter is applied until
                // the value really changes through this setter.
                if (_prescriptionFilterType != value)
                {
                    _prescriptionFilterType = value;
                    RaisePropertyChanged(() => PrescriptionFilterType);

                    // The stored filter may still be null before any filter event, so one is
                    // created to carry the new type.
                    _prescriptionFilter = _prescriptionFilter ?? new PrescriptionFilterDataContract();
                    _prescriptionFilter.PrescriptionFilterType = value;
                    // The event is sourced from this view model. ApplyPrescriptionFilter stores
                    // the filter, fills in the selection ids if a row is selected and raises the
                    // reload, and the client-side filters are then applied to the lists that are
                    // already loaded.
                    ApplyPrescriptionFilter(new PrescriptionFilterViewModelEvent.ApplyFilterEvent(this,
                                                                                                  new ApplyFilterEventArgs(
                                                                                                      null,
                                                                                                      Guid.Empty,
                                                                                                      _prescriptionFilter)));
                    ApplyClientFilters();
                }
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<TimePeriodFilter>> TimePeriodFilterValues
        {
            get
            {
                // Same lazy, cache-on-first-read pattern as the filter type values.
                return _timePeriodFilterValues ?? (_timePeriodFilterValues = EnumViewModel<TimePeriodFilter>.GetItems(new TimePeriodFilterConverter()));
            }
        }

        public TimePeriodFilter TimePeriodFilter
        {
            get { return _timePeriodFilter; }
            set
            {
                // There is no equality check. Re-selecting the same preset recomputes both dates
                // from the current day.
                _timePeriodFilter = value;
                switch (value)
                {
                    case TimePeriodFilter.OneMonth:
                        // The periods are counted from midnight today in calendar months or years.
                        // For example, ThreeMonths on 15 May starts on 15 February.
                        DateFrom = DateTime.Now.Date.AddMonths(-1);
                        break;
                    case TimePeriodFilter.ThreeMonths:
                        // AddMonths clamps to the last day of a shorter month, so a start date
                        // that falls past that month's end lands on its final day.
                        DateFrom = DateTime.Now.Date.AddMonths(-3);
                        break;
                    case TimePeriodFilter.SixMonths:
                        DateFrom = DateTime.Now.Date.AddMonths(-6);
                        break;
                    case TimePeriodFilter.OneYear:
                        DateFrom = DateTime.Now.Date.AddYears(-1);
                        break;
                }

                // Custom leaves both dates as they are, so dates typed by hand survive the switch
                // to Custom.
                if (value != TimePeriodFilter.Custom)
                {
                    // Each of the DateFrom and DateTo assignments runs ApplyClientFilters, so a
                    // preset change filters twice, first with the new start and the old end.
                    DateTo = DateTime.Now.Date;
                }

                // The notice is raised after the dates are set, so listeners see a period that
                // matches the dates.
                RaisePropertyChanged(() => TimePeriodFilter);
            }
        }

        /// <summary>
        /// This is the path the user edits. DateFrom is the plain path the period setter uses, and
        /// that path does not touch the period.
        /// </summary>
        public DateTime? DateFromInput
        {
            get { return DateFrom; }
            // The date is set first and the period after it, because the period setter overwrites
            // the dates for any value other than Custom.
            set { DateFrom = value; TimePeriodFilter = TimePeriodFilter.Custom; }
        }

        public DateTime? DateFrom
        {
            // There is no equality check, so each assignment notifies both the property and its
            // input twin, which reads the same field, and re-runs ApplyClientFilters.
            get { return _dateFrom; }
            set
            {
                _dateFrom = value;
                RaisePropertyChanged(() => DateFrom);
                RaisePropertyChanged(() => DateFromInput);
                ApplyClientFilters();
            }
        }

        public DateTime? DateToInput
        {
            get { return DateTo; }
            // Mirrors DateFromInput: the end date is stored first and the period is then marked
            // Custom, which leaves both dates in place.
            set { DateTo = value; TimePeriodFilter = TimePeriodFilter.Custom; }
        }

        public DateTime? DateTo
        {
            get { return _dateTo; }
            set
            {
                // Same as DateFrom: the input twin is notified and the client filters re-run on
                // every assignment.
                _dateTo = value;
                RaisePropertyChanged(() => DateTo);
                RaisePropertyChanged(() => DateToInput);
                ApplyClientFilters();
            }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Nothing injected is resolved here. Each factory runs only on the first Value read of its
        /// Lazy, so construction does not build the controller or the data handlers.
        /// </summary>
        public PrescriptionServiceTreeViewViewModel(
            Func<IPrescriptionServiceTreeViewController> controller,
            Func<ICdmDataHandler> cdmDataHandler,
            Func<IDisDataHandler> disDataHandler,
            Func<IDisPrescriptionHelper> disPrescriptionHelperFactory,
            Func<IPrescriptionServiceSummaryHelper> prescriptionServiceSummaryHelperFunc,
            IViewportManager viewportManager) : base(typeof(PrescriptionServiceTreeViewViewModel).Name)
        {
            _viewportManager = viewportManager;
            _disPrescriptionHelperFactory = new Lazy<IDisPrescriptionHelper>(disPrescriptionHelperFactory);
            _prescriptionServiceSummaryHelperFactory = new Lazy<IPrescriptionServiceSummaryHelper>(prescriptionServiceSummaryHelperFunc);
            _controller = new Lazy<IPrescriptionServiceTreeViewController>(controller);
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);

            // Each local command is registered with a shared composite command, so executing that
            // composite also runs this instance's gather method.
            GatherCheckedLocalPrescriptionServicesCompositeCommand = new DelegateCommand<PrescriptionCommands.GatherCheckedprescriptionServicesParam>(GatherCheckedLocalPrescriptionServices);
            PrescriptionCommands.GatherCheckedLocalPrescriptionServicesCompositeCommand.RegisterCommand(GatherCheckedLocalPrescriptionServicesCompositeCommand);

            GatherCheckedDisPrescriptionServicesCompositeCommand = new DelegateCommand<PrescriptionCommands.GatherCheckedprescriptionServicesParam>(GatherCheckedDisPrescriptionServices);
            PrescriptionCommands.GatherCheckedDisPrescriptionServicesCompositeCommand.RegisterCommand(GatherCheckedDisPrescriptionServicesCompositeCommand);

            GatherCheckedPrescriptionServicesCompositeCommand = new DelegateCommand<PrescriptionCommands.GatherCheckedprescriptionServicesParam>(GatherCheckedPrescriptionServices);
            PrescriptionCommands.GatherCheckedPrescriptionServicesCompositeCommand.RegisterCommand(GatherCheckedPrescriptionServicesCompositeCommand);

            // The province and the shortcut list are read once, at construction; later changes to
            // the application context do not reach them.
            Province = ViewModelFactory.ApplicationContext.ActiveProvince;

            var quickSelectionOptionsActivation = ViewModelFactory.ApplicationContext.GetConfiguration<QuickSelectionOptionsActivation>(ConfigurationProperty.QuickSelectionOptionsActivation);
            // The shortcut set depends on both the configured activation option and whether the
            // on-demand service is active.
            QuickRxSelectionShortcutEnums = QuickRxSelectionShortcutHelper.GetQuickRxSelectionShortcuts(quickSelectionOptionsActivation, ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.TorsaTro));

            RefreshFiltersCommand = new DelegateCommand(() => RefreshFilters(true));
            ApplyDisFilterCommand = new DelegateCommand(ExecuteDisFilterApply, CanExecuteDisFilterApply);
            PaginationLoadNextCommand = new DelegateCommand(DoPaginationLoadNext, DoPaginationLoadNextCanExecute);

            // Subscriptions are made once here, and the handlers run for as long as the
            // subscriptions last.
            _prescriptionNumberSearchViewModel = GetViewModelFactory<IPrescriptionNumberSearchViewModel>();

            EventManager.Subscribe<HasNotesChangedEvent>(OnHasNotesChangedEvent);
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<GetListSummaryPrescriptionEvent>(OnGetListSummaryPrescriptionEvent);
            EventManager.Subscribe<PrescriptionServiceSelectionEvent>(OnPrescriptionServiceSelectionEvent);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(OnRefreshPatientDetailHeader);
            EventManager.Subscribe<PatientRefreshSummaryEvent>(OnPatientRefreshSummary);

            // DIS activation is checked only once, so an instance built while DIS is off never
            // receives the five DIS events below.
            if (ViewModelFactory.ApplicationContext.IsDisActivated())
            {
                EventManager.Subscribe<DisplayDisProfileEvent>(OnDisplayDisProfileEvent);
                EventManager.Subscribe<DisStatusInformationEvent>(OnDisStatusChanged);
                EventManager.Subscribe<RegionFilterValidatedEvent>(DisFilterValidatedEvent);
                EventManager.Subscribe<CallApplyRegionFilterEvent>(OnCallApplyRegionFilterEvent);
                EventManager.Subscribe<DisDisplayOptionChangedEvent>(OnDisDisplayOptionChangedEvent);
            }

            LoadSortOptionViewModels();

            // The default is written straight to the field to skip the setter, which would raise a
            // filter event and apply client filters during construction.
            _prescriptionFilterType = DefaultPrescriptionFilter;

            _selectedBrandNameIngredientFilter = new ObservableCollection<string>();
            // The change handler is attached while the collection is still empty, so it sees every
            // later change.
            _selectedBrandNameIngredientFilter.CollectionChanged += SelectedBrandNameIngredientFilter_CollectionChanged;

            // Uses the setter rather than the field, so the dependent visibility properties are
            // notified from the start.
            IsFilterPanelVisible = true;

            // GetDefaultView returns the shared default view of a collection, so VisibleFilter
            // applies to every control bound to that list; rows it hides stay in the list itself.
            MainListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionMainList);
            MainListCollectionView.Filter = VisibleFilter;
            OtcListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionOTCList);
            OtcListCollectionView.Filter = VisibleFilter;
            DeferedListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionDeferredList);
            DeferedListCollectionView.Filter = VisibleFilter;
            ReferenceListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionReferenceList);
            ReferenceListCollectionView.Filter = VisibleFilter;
            AdministrativeListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionAdministrativeServiceList);
            AdministrativeListCollectionView.Filter = VisibleFilter;
        }

        private void OnRefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent e)
        {
            // Compliance is cleared only when the header refresh carries no patient; a refresh
            // with a patient leaves it as it is.
            if (e.PatientDataContract == null)
            {
                RxAssessComplianceActive = false;
            }
        }

        private void OnPatientRefreshSummary(PatientRefreshSummaryEvent e)
        {
            // Compliance visibility depends on the active patient's type, so it is re-evaluated
            // when the patient summary refreshes.
            RaisePropertyChanged(() => IsRxAssessComplianceVisible);
	        UpdatePatientPortalQuickRxSelection();
        }

        private void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {
            // The check matches the active view by its type name string, and it fires only while
            // this list is visible. Renaming that view class would silently disable the shortcut.
            if (e.Key == Key.F5 && ViewModelFactory.ApplicationContext.ActiveView != null && ViewModelFactory.ApplicationContext.ActiveView.GetType().Name == "PrescriptionDetailCompositeView" && IsVisible)
            {
                // The event is marked handled before the refresh runs.
                e.Handled = true;
                RefreshFilters(true);
            }
        }

        private void OnPrescriptionServiceSelectionEvent(PrescriptionServiceSelectionEvent e)
        {
            // When nothing is selected, the right-hand sides are null, so a service with a
            // non-null UniqueId always passes the check and triggers a load.
            if (e.ActivePrescriptionService != null)
            {
                //If Selected Service is the same, ignore - ie: Ctrl+tab F4 F3 F2
                if (e.ActivePrescriptionService.UniqueId != SelectedPrescription?.PrescriptionServiceUniqueId ||
                    e.ActivePrescriptionService.PrescriptionSpecific.Transfer?.UniqueId != SelectedPrescription?.TransferredUniqueId)
                {
                    // The list is cleared and appended in one load, without the list applying its
                    // own selection; the ids set below say what to select.
                    var rxListLoadParameters = new RxListLoadParameters(20)
                    {
                        LoadingMode = RxListLoadParameters.LoadType.Clear | RxListLoadParameters.LoadType.Append,
                        SelectionMode = SelectionMode.None
                    };
                    rxListLoadParameters.SelectedPrescription = e.ActivePrescriptionService?.PrescriptionSpecific.PrescriptionIdentifier;
                    rxListLoadParameters.SelectedPrescriptionService = e.ActivePrescriptionService?.PrescriptionServiceSpecific.UniqueId;

                    // A transfer-out is selected only when the service is active and the transfer
                    // date is on or after the service date. For example, a transfer dated the same
                    // day as the service is selected, and one dated a day earlier yields null.
                    rxListLoadParameters.SelectedTransferService = e.ActivePrescriptionService.IsTransferOut() && e.ActivePrescriptionService?.PrescriptionSpecific.Transfer.TransferDate >= e.ActivePrescriptionService?.PrescriptionServiceSpecific.ServiceDate && e.ActivePrescriptionService?.PrescriptionServiceSpecific.Status == RecordStatus.Active
                        ? e.ActivePrescriptionService?.PrescriptionSpecific.Transfer.UniqueId
                        : default(Guid?);

                    // A transfer-in is selected when the service is active, whatever its dates.
                    rxListLoadParameters.SelectedTransferIn = e.ActivePrescriptionService.IsTransferIn() && e.ActivePrescriptionService?.PrescriptionServiceSpecific.Status == RecordStatus.Active
                        ? e.ActivePrescriptionService?.PrescriptionSpecific.TransferIN.UniqueId
                        : default(Guid?);

                    SelectPrescription(rxListLoadParameters);
                }
            }
        }

        public bool IsVisible
        {
            get { return Visible; }
            // There is no equality check; each assignment writes Visible and notifies IsVisible,
            // which the F5 handler reads.
            set
            {
                Visible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        protected DisQueryPaginationInformation DisQueryContinuation
        {
            get { return _disQueryContinuation; }
            private set
            {
                // A change notifies every pagination and DIS list property that reads the
                // continuation, then re-queries the load-next command so its enabled state
                // follows.
                if (_disQueryContinuation != value)
                {
                    _disQueryContinuation = value;
                    RaisePropertyChanged(() => PrescriptionDisListVisible);
                    RaisePropertyChanged(() => PrescriptionsPaginatedWarningMessageVisible);
                    RaisePropertyChanged(() => PrescriptionDisListHeaderCount);
                    RaisePropertyChanged(() => PrescriptionDisList);
                    RaisePropertyChanged(() => LoadingPageDisSummary);
                    RaisePropertyChanged(() => IsPaginationVisible);
                    RaisePropertyChanged(() => DisSummaryLoaded);
                    RaisePropertyChanged(() => PaginationLoadedQuantity);
                    PaginationLoadNextCommand.RaiseCanExecuteChanged();
                }
            }
        }

        protected bool DoPaginationLoadNextCanExecute()
        {
            // The null check comes before RemainingQuantity, so the quantity is read only once
            // that check has passed. For example, a continuation with RemainingQuantity 0, or a
            // page that is still loading, disables the command even while DIS is online.
            return IsDisOnLine && !DisQueryContinuationIsNull && DisQueryContinuation.RemainingQuantity > 0 && !LoadingPageDisSummary;
        }

        #endregion
    }
}
