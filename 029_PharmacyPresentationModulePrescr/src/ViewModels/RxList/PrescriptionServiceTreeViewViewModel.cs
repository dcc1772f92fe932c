/*
 * Manages which of seven prescription lists (main, deferred, OTC, reference, administrative
 * service, DIS, electronic Rx domain) is the active tab, and which item in it is selected. Setting
 * SelectedTabIndex goes through UpdateSelectedTabIndex, then SetTabSelectedItem, which asks
 * GetCurrentVisibleSelection for the selected item of the active visible list and raises a
 * SelectedPrescription event. Switching onto the DIS tab starts a DIS filter query when none is in
 * progress. Helpers, controller and data handlers are resolved lazily on first access. The first
 * read of the number-search sub view model wires collection-change handlers on every list and
 * answers its number lookups by scanning AllPrescriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Common;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Comparer;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Extension;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewportManager;
using Unity;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        #region Field

        /// <summary>
        /// Fixed tab positions 0 to 6. The tab, list and visibility checks below compare
        /// SelectedTabIndex against these values, so each must match the order of the tabs bound to
        /// SelectedTabIndex.
        /// </summary>
        public int MainTabIndex => 0;

        public int DeferredTabIndex => 1;

        public int OTCTabIndex => 2;

        public int ReferenceTabIndex => 3;

        public int AdministrativeServiceTabIndex => 4;

        public int DisTabIndex => 5;

        public int ElectronicRxDomainTabIndex => 6;

        private bool _disFilterIsNotValid;
        private static PrescriptionServiceSummaryBaseComparer _prescriptionServiceSummaryComparer;

        /// <summary>
        /// Written only by UpdateSelectedTabIndex. Its previous value is read there before the
        /// overwrite to detect a real tab change.
        /// </summary>
        private int _selectedTabIndex;
        private ServiceTreeItemViewModel _selectedPrescription;

        protected readonly DelegateCommand<PrescriptionCommands.GatherCheckedprescriptionServicesParam> GatherCheckedLocalPrescriptionServicesCompositeCommand;
        protected readonly DelegateCommand<PrescriptionCommands.GatherCheckedprescriptionServicesParam> GatherCheckedDisPrescriptionServicesCompositeCommand;
        protected readonly DelegateCommand<PrescriptionCommands.GatherCheckedprescriptionServicesParam> GatherCheckedPrescriptionServicesCompositeCommand;
        protected readonly DelegateCommand<PrescriptionServiceListState> IsPrescriptionServicesCheckedCompositeCommand;

        /// <summary>
        /// Each dependency is wrapped in Lazy and read through the matching property in the
        /// Controller region, so it is created on first use and reused afterwards.
        /// </summary>
        private readonly Lazy<IDisPrescriptionHelper> _disPrescriptionHelperFactory;
        private readonly Lazy<IPrescriptionServiceSummaryHelper> _prescriptionServiceSummaryHelperFactory;
        private readonly Lazy<IPrescriptionServiceTreeViewController> _controller;
        private readonly Lazy<IDisDataHandler> _disDataHandler;
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;

        /// <summary>
        /// IsValueCreated on this Lazy doubles as a run-once guard: the
        /// PrescriptionNumberSearchViewModel getter wires its event handlers only while the value
        /// has not yet been created.
        /// </summary>
        private readonly Lazy<IPrescriptionNumberSearchViewModel> _prescriptionNumberSearchViewModel;
        private readonly IViewportManager _viewportManager;
        private PrescriptionFilterDataContract _prescriptionFilter;
        
        private bool _isLoading, _loadingData, _loadingDataDis;
        private bool _isFilterPanelVisible;
        private bool _isFilteringEnabled;
        
        private ObservableConcurrentCollection<EnumViewModel<PrescriptionFilterType>> _prescriptionFilterTypeValues;
        private PrescriptionFilterType _prescriptionFilterType;
        
        private ObservableConcurrentCollection<EnumViewModel<TimePeriodFilter>> _timePeriodFilterValues;
        private TimePeriodFilter _timePeriodFilter;

        private DateTime? _dateFrom, _dateTo;

        /// <summary>
        /// A null continuation or one with an empty QueryId counts as "no DIS query yet" (see
        /// DisQueryContinuationIsNull), which lets a switch to the DIS tab trigger the first load.
        /// </summary>
        private DisQueryPaginationInformation _disQueryContinuation;
        private bool _loadingPageDisSummary;
        private bool _isDisOnLine;
        /// <summary>
        /// Recomputed at the end of every SetTabSelectedItem call. It is true for both the DIS tab
        /// and the electronic Rx domain tab.
        /// </summary>
        private bool _isDisTabSelectionned;

        private QuickRxSelectionShortcutModel _selectedQuickRxSelectionShortcut;

        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionMainList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionDeferredList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionReferenceList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionOTCList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionDisList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionAdministrativeServiceList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionElectronicRxDomainList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _localPrescriptionsList;

        /// <summary>
        /// While true, UpdateSelectedTabIndex passes raiseIfNothing = false, so clearing the lists
        /// does not raise an empty-selection event.
        /// </summary>
        private bool IsOnClearRxList;

        private List<PrescriptionCountDataContract> _prescriptionCounts;
        private List<PrescriptionCountDataContract> _prescriptionTotalCounts;

        private bool nextNullUpdatePatientPortalQuickRxSelectionValue;
        
        private Infrastructure.DataContract.Enum.EnumCanadaProvince _province;
        
        private bool _displayDeleteRx;
        
        private bool _rxAssessComplianceActive;
        
        private ObservableConcurrentCollection<EnumViewModel<DurationPeriod>> _therapeuticComplianceCalculationDurationValues;
        private DurationPeriod _therapeuticComplianceCalculationDuration;

        private RxSortingOptionShortcutModel _selectedSortOption;

        private string _selectedPrescriberFilterItem;
        private readonly ObservableCollection<string> _selectedBrandNameIngredientFilter;
        private bool _ingredientSet;
        private bool _isLoadingIngredients;

        private bool _disFilterIsExpander;

        #endregion

        #region Events

        /// <summary>
        /// The setter always calls UpdateSelectedTabIndex with selectFirstIfNull = true, even when
        /// the value is unchanged. Re-assigning the same index still raises PropertyChanged and
        /// reruns the selection logic, though not the DIS load.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                UpdateSelectedTabIndex(value, true);
            }
        }

        public ServiceTreeItemViewModel SelectedPrescription
        {
            get { return _selectedPrescription; }
            set
            {
                // Compares by reference, so re-assigning the same item raises no notification.
                if (_selectedPrescription != value)
                {
                    _selectedPrescription = value;
                    RaisePropertyChanged(() => SelectedPrescription);
                }
            }
        }

        /// <summary>
        /// Callback set by the view. SetFocusOnSearchRxNumber does nothing when it is unassigned;
        /// the same holds for OnClearSearchRxNumber below.
        /// </summary>
        public Action OnSetFocusOnSearchRxNumber { get; set; }
        public void SetFocusOnSearchRxNumber()
        {
            if(OnSetFocusOnSearchRxNumber != null) OnSetFocusOnSearchRxNumber();
        }

        public Action OnClearSearchRxNumber { get; set; }
        public void ClearSearchRxNumber()
        {
            if (OnClearSearchRxNumber != null) OnClearSearchRxNumber();
        }

        /// <summary>
        /// Order matters here. The change test is taken before the field is written,
        /// PropertyChanged and the selection update follow, and the DIS query runs last, only on a
        /// real change. Example: moving from tab 0 to 5 with no continuation and Quebec DIS active
        /// calls ExecuteDisFilterApply, while setting 5 again does not. SelectFirstValidTabIndex
        /// calls this with selectFirstIfNull = false, so it never auto-selects an item.
        /// </summary>
        private void UpdateSelectedTabIndex(int selectedTabIndex, bool selectFirstIfNull = false)
        {
            bool hasChanged = _selectedTabIndex != selectedTabIndex;

            _selectedTabIndex = selectedTabIndex;
            RaisePropertyChanged(() => SelectedTabIndex);

            // An empty-selection event is raised when nothing is selected, except during a list
            // clear.
            bool raiseIfNothing = false;
            if (!IsOnClearRxList)
            {
                raiseIfNothing = true;
            }

            SetTabSelectedItem(selectFirstIfNull, raiseIfNothing);

            if (hasChanged)
            {
                if (SelectedTabIndex == DisTabIndex && DisQueryContinuationIsNull && IsQuebecDisActivated)
                {
                    ExecuteDisFilterApply();
                }
            }
        }

        /// <summary>
        /// Handles three cases. If a visible item is selected, it is announced. Otherwise, when
        /// allowed, the first visible item is selected. Otherwise, if raiseIfNothing is set, an
        /// empty summary is raised so listeners reset.
        /// </summary>
        private void SetTabSelectedItem(bool selectFirstIfNull, bool raiseIfNothing = false)
        {
            ObservableConcurrentCollection<ServiceTreeItemViewModel> containingList;
            ServiceTreeItemViewModel selected = GetCurrentVisibleSelection(out containingList);

            if (selected != null && selected.IsVisible)
            {
                // The event is raised only when the selected item belongs to the active patient.
                // If no patient is active or the ids differ, nothing is raised at all.
                if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == selected.PatientUniqueId)
                {
                    Raise(new PrescriptionServiceTreeViewViewModelEvent.SelectedPrescription(this, new PrescriptionSelectionArgument(selected.PrescriptionServiceSummary)));
                }
            }
            else if (selectFirstIfNull && containingList != null && containingList.Any())
            {
                // Clears any selected but hidden items first, so the list is left with at most one
                // selected item.
                foreach (var item in containingList.Where(i => i.IsSelected))
                {
                    item.IsSelected = false;
                }

                // Only visible items qualify. The event for the new item is not raised here; this
                // method raises it on a later call that finds it selected and visible.
                var toBeSelected = containingList.FirstOrDefault(i => i.IsVisible);
                if (toBeSelected != null)
                {
                    toBeSelected.IsSelected = true;
                }
                else
                {
                    // A non-empty list in which every item is hidden ends up with no selection,
                    // and listeners receive an empty summary.
                    Raise(new PrescriptionServiceTreeViewViewModelEvent.SelectedPrescription(this,
                        new PrescriptionSelectionArgument(new PrescriptionServiceSummaryDataContract())));
                }
            }
            else if (raiseIfNothing)
            {
                Raise(new PrescriptionServiceTreeViewViewModelEvent.SelectedPrescription(this, new PrescriptionSelectionArgument(new PrescriptionServiceSummaryDataContract())));
            }

            // Runs on every path, including the early event branches.
            IsDisTabSelectionned = SelectedTabIndex == DisTabIndex || SelectedTabIndex == ElectronicRxDomainTabIndex;
        }

        #region Dis

        /// <summary>
        /// True when there is no continuation object or when its QueryId is null or empty.
        /// </summary>
        private bool DisQueryContinuationIsNull
        {
            get
            {
                return DisQueryContinuation == null || String.IsNullOrEmpty(DisQueryContinuation.QueryId);
            }
        }

        #endregion

        #endregion

        #region Public function

        /// <summary>
        /// Returns the live list of the active tab, not a copy. When the active tab's list is
        /// hidden or there is no match, it returns a new empty collection, so callers never get
        /// null.
        /// </summary>
        public IEnumerable<ServiceTreeItemViewModel> GetCurrentVisibleSelectionPrescriptionServiceRxList()
        {
            ObservableConcurrentCollection<ServiceTreeItemViewModel> containingList;
            GetCurrentVisibleSelection(out containingList);
            return containingList ?? new ObservableConcurrentCollection<ServiceTreeItemViewModel>();
        }

        /// <summary>
        /// Checks the lists in tab order and switches to the first one holding the identifier. The
        /// "already on this tab" test sits inside each predicate, so the list of the current tab
        /// never matches and the search moves on to later lists. If the id is found only in the
        /// current tab's list, or in no list, the index is left unchanged.
        /// </summary>
        public void SetSelectedTabIndex(Guid prescriptionIdentifier)
        {
            if (PrescriptionMainList.Any(i => i.PrescriptionIdentifier == prescriptionIdentifier && SelectedTabIndex != MainTabIndex))
            {
                SelectedTabIndex = MainTabIndex;
            }
            else if (PrescriptionDeferredList.Any(i => i.PrescriptionIdentifier == prescriptionIdentifier && SelectedTabIndex != DeferredTabIndex))
            {
                SelectedTabIndex = DeferredTabIndex;
            }
            else if (PrescriptionOTCList.Any(i => i.PrescriptionIdentifier == prescriptionIdentifier && SelectedTabIndex != OTCTabIndex))
            {
                SelectedTabIndex = OTCTabIndex;
            }
            else if (PrescriptionReferenceList.Any(i => i.PrescriptionIdentifier == prescriptionIdentifier && SelectedTabIndex != ReferenceTabIndex))
            {
                SelectedTabIndex = ReferenceTabIndex;
            }
            else if (PrescriptionAdministrativeServiceList.Any(i => i.PrescriptionIdentifier == prescriptionIdentifier && SelectedTabIndex != AdministrativeServiceTabIndex))
            {
                SelectedTabIndex = AdministrativeServiceTabIndex;
            }
            else if (PrescriptionDisList.Any(i => i.PrescriptionIdentifier == prescriptionIdentifier && SelectedTabIndex != DisTabIndex))
            {
                SelectedTabIndex = DisTabIndex;
            }
            else if (PrescriptionElectronicRxDomainList.Any(i => i.PrescriptionIdentifier == prescriptionIdentifier && SelectedTabIndex != ElectronicRxDomainTabIndex))
            {
                SelectedTabIndex = ElectronicRxDomainTabIndex;
            }
        }

        /// <summary>
        /// A tab yields a list only when its list is visible. For the electronic Rx domain tab the
        /// test is whether the list has any items, so an empty list there yields no list. With no
        /// list, both the out value and the result are null.
        /// </summary>
        private ServiceTreeItemViewModel GetCurrentVisibleSelection(out ObservableConcurrentCollection<ServiceTreeItemViewModel> containingList)
        {
            ServiceTreeItemViewModel selected = null;
            containingList = null;

            if (SelectedTabIndex == MainTabIndex && PrescriptionMainListVisible)
            {
                containingList = PrescriptionMainList;
            }
            else if (SelectedTabIndex == DeferredTabIndex && PrescriptionDeferredListVisible)
            {
                containingList = PrescriptionDeferredList;
            }
            else if (SelectedTabIndex == OTCTabIndex && PrescriptionOTCListVisible)
            {
                containingList = PrescriptionOTCList;
            }
            else if (SelectedTabIndex == ReferenceTabIndex && PrescriptionReferenceListVisible)
            {
                containingList = PrescriptionReferenceList;
            }
            else if (SelectedTabIndex == AdministrativeServiceTabIndex && PrescriptionAdministrativeServiceListVisible)
            {
                containingList = PrescriptionAdministrativeServiceList;
            }
            else if (SelectedTabIndex == DisTabIndex && PrescriptionDisListVisible)
            {
                containingList = PrescriptionDisList;
            }
            else if (SelectedTabIndex == ElectronicRxDomainTabIndex && PrescriptionElectronicRxDomainList.Any())
            {
                containingList = PrescriptionElectronicRxDomainList;
            }

            // Get selection
            if (containingList != null)
            {
                // Takes the first item flagged as selected, whether or not it is visible.
                // SetTabSelectedItem checks IsVisible afterwards.
                selected = containingList.FirstOrDefault(p => p.IsSelected);
            }

            return selected;
        }

        #endregion

        #region Private function

        /// <summary>
        /// Picks the first visible list in fixed priority order, main first and electronic Rx
        /// domain last. When none is visible, the current index is kept and no update runs.
        /// </summary>
        private void SelectFirstValidTabIndex()
        {
            int? selection = null;
            if (PrescriptionMainListVisible)
            {
                selection = MainTabIndex;
            }
            else if (PrescriptionDeferredListVisible)
            {
                selection = DeferredTabIndex;
            }
            else if (PrescriptionOTCListVisible)
            {
                selection = OTCTabIndex;
            }
            else if (PrescriptionReferenceListVisible)
            {
                selection = ReferenceTabIndex;
            }
            else if (PrescriptionAdministrativeServiceListVisible)
            {
                selection = AdministrativeServiceTabIndex;
            }
            else if (PrescriptionDisListVisible)
            {
                selection = DisTabIndex;
            }
            else if (PrescriptionElectronicRxDomainListVisible)
            {
                selection = ElectronicRxDomainTabIndex;
            }

            if (selection != null)
            {
                UpdateSelectedTabIndex(selection.Value);
            }
        }

        /// <summary>
        /// Uses the same conditions as GetCurrentVisibleSelection, including the item-count test
        /// for the electronic Rx domain tab. The two methods must be kept in step.
        /// </summary>
        private bool IsSelectedTabVisible()
        {
            if (SelectedTabIndex == MainTabIndex && PrescriptionMainListVisible)
            {
                return true;
            }

            if (SelectedTabIndex == DeferredTabIndex && PrescriptionDeferredListVisible)
            {
                return true;
            }

            if (SelectedTabIndex == OTCTabIndex && PrescriptionOTCListVisible)
            {
                return true;
            }

            if (SelectedTabIndex == ReferenceTabIndex && PrescriptionReferenceListVisible)
            {
                return true;
            }

            if (SelectedTabIndex == AdministrativeServiceTabIndex && PrescriptionAdministrativeServiceListVisible)
            {
                return true;
            }

            if (SelectedTabIndex == DisTabIndex && PrescriptionDisListVisible)
            {
                return true;
            }

            if (SelectedTabIndex == ElectronicRxDomainTabIndex && PrescriptionElectronicRxDomainList.Any())
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Controller

        protected IDisPrescriptionHelper DisPrescriptionHelper
        {
            get { return _disPrescriptionHelperFactory.Value; }
        }

        protected IPrescriptionServiceSummaryHelper PrescriptionServiceSummaryHelper
        {
            get { return _prescriptionServiceSummaryHelperFactory.Value; }
        }

        protected IPrescriptionServiceTreeViewController Controller
        {
            get { return _controller.Value; }
        }

        protected IDisDataHandler DisDataHandler
        {
            get { return _disDataHandler.Value; }
        }

        protected ICdmDataHandler CdmDataHandler
        {
            get { return _cdmDataHandler.Value; }
        }

        #endregion

        #region Sub Container
        /// <summary>
        /// The guard reads IsValueCreated before any .Value access, and the Subscribe call below
        /// creates the value. The handlers are therefore attached exactly once, on the first read
        /// of this property. Each handler passes its own list rather than the sender, so
        /// PrescriptionListCollectionChangedEvent knows which list changed. All seven list
        /// properties must already be non-null at that first read.
        /// </summary>
        public IPrescriptionNumberSearchViewModel PrescriptionNumberSearchViewModel
        {
            get
            {
                if (!_prescriptionNumberSearchViewModel.IsValueCreated)
                {
                    PrescriptionMainList.CollectionChanged += (sender, args) => PrescriptionListCollectionChangedEvent(PrescriptionMainList, args);
                    PrescriptionDeferredList.CollectionChanged += (sender, args) => PrescriptionListCollectionChangedEvent(PrescriptionDeferredList, args);
                    PrescriptionReferenceList.CollectionChanged += (sender, args) => PrescriptionListCollectionChangedEvent(PrescriptionReferenceList, args);
                    PrescriptionOTCList.CollectionChanged += (sender, args) => PrescriptionListCollectionChangedEvent(PrescriptionOTCList, args);
                    PrescriptionDisList.CollectionChanged += (sender, args) => PrescriptionListCollectionChangedEvent(PrescriptionDisList, args);
                    PrescriptionAdministrativeServiceList.CollectionChanged += (sender, args) => PrescriptionListCollectionChangedEvent(PrescriptionAdministrativeServiceList, args);
                    PrescriptionElectronicRxDomainList.CollectionChanged += (sender, args) => PrescriptionListCollectionChangedEvent(PrescriptionElectronicRxDomainList, args);

                    Subscribe<PrescriptionNumberSearchViewModelEvent.GetPrescriptionNumbersEvent>(_prescriptionNumberSearchViewModel.Value, GetPrescriptionNumbersEvent);
                    _prescriptionNumberSearchViewModel.Value.SearchResultChosenEvent += PrescriptionNumberSearchResultChosenEvent;
                }

                return _prescriptionNumberSearchViewModel.Value;
            }
        }

        /// <summary>
        /// Answers a number search by scanning only LastServiceTreeItemViewModel entries. Result is
        /// created on the first match and stays null when nothing matches. Distance is the length
        /// minus the last match position. Example: number "0001234" with identifier "234" gives 7 -
        /// 4 = 3, while identifier "12" gives 7 - 3 = 4, so a match nearer the end scores lower.
        /// </summary>
        private void GetPrescriptionNumbersEvent(PrescriptionNumberSearchViewModelEvent.GetPrescriptionNumbersEvent obj)
        {
            foreach (var item in AllPrescriptions.OfType<LastServiceTreeItemViewModel>())
            {
                // Official number
                if (item.RxNumberPadded.Contains(obj.Argument.Identifier)
                    && !(item is DisPrescriptionServiceTreeItemViewModel))
                {
                    if (obj.Argument.Result == null)
                    {
                        obj.Argument.Result = new List<Infrastructure.DataContract.Prescription.PrescriptionNumberDataContract>();
                    }

                    obj.Argument.Result.Add(new Infrastructure.DataContract.Prescription.PrescriptionNumberDataContract()
                    {
                        UniqueId = item.PrescriptionServiceUniqueId,
                        TransferredUniqueId = item.IsTransferRx
                            ? item.TransferredUniqueId
                            : Guid.Empty,
                        Number = item.RxNumberPadded,
                        Distance =
                            item.RxNumberPadded.Length - item.RxNumberPadded.LastIndexOf(obj.Argument.Identifier, StringComparison.Ordinal),
                    });
                }

                // Dis number
                if (item.RxDisNumberPadded.IndexOf(obj.Argument.Identifier, System.StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    if (obj.Argument.Result == null)
                    {
                        obj.Argument.Result = new List<Infrastructure.DataContract.Prescription.PrescriptionNumberDataContract>();
                    }

                    // Removes any earlier entry with the same number, official or DIS, so each
                    // number keeps only the entry from the item scanned last.
                    obj.Argument.Result.RemoveAll(i => i.Number == item.RxDisNumberPadded);
                    obj.Argument.Result.Add(new Infrastructure.DataContract.Prescription.PrescriptionNumberDataContract()
                    {
                        UniqueId = item.PrescriptionServiceUniqueId,
                        TransferredUniqueId = item.IsTransferRx
                            ? item.TransferredUniqueId
                            : Guid.Empty,
                        Number = item.RxDisNumberPadded,
                        Distance = item.RxDisNumberPadded.Length - item.RxDisNumberPadded.LastIndexOf(obj.Argument.Identifier, StringComparison.Ordinal),
                    });
                }
            }
        }

        protected IViewportManager ViewportManager
        {
            get { return _viewportManager; }
        }

        #endregion

        #region Qualifier

        /// <summary>
        /// Returns null until a filter is set. Otherwise it returns the localized label for the
        /// filter's type only; other filter fields are not reflected.
        /// </summary>
        public string PrescriptionFilterInfo
        {
            get
            {
                if (_prescriptionFilter == null)
                {
                    return null;
                }

                return PrescriptionFilterTypeConverter
                    .GetLocalizeText(_prescriptionFilter.PrescriptionFilterType);
            }
        }

        #endregion

    }
}
