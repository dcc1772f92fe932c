/*
 * Loads and updates the prescription tree for the Rx list, and handles the commands and properties
 * around it. NavigateToRxListWithLoadParameters takes the load parameters and matches their exact
 * LoadingMode flag combination to one of several loading helpers. It then counts the items,
 * applies the selection mode, and refreshes the checked counts and the visible tab. Other members
 * read the lists, set checked state, refresh note flags when notes change, and hold the
 * deleted-Rx, compliance and sort settings. CreateServiceItemViewModel builds each tree item,
 * subscribes this view model to that item's events, and then gives the item its data.
 * AllPrescriptions is the shared state that most of these members read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls.Primitives;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.KeyTips;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Common;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        #region Fields
        #endregion
        #region Public methods

        /// <summary>
        /// Every shown path returns true. Active is set false and Loading true at the start, and
        /// each of the three exits sets them back. The switch matches only exact flag combinations.
        /// For example, Clear|Append picks the second case, but Clear|Update|Append matches no
        /// case, loads nothing, and still goes through the counting, selection and tab steps.
        /// </summary>
        public bool NavigateToRxListWithLoadParameters(RxListLoadParameters loadingParameters)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            IsFilterPanelVisible = loadingParameters.ShowPrescriptionFilter;

            // The search string is cleared for every loading mode, before the switch runs.
            PrescriptionNumberSearchViewModel.ClearSearchString();

            switch (loadingParameters.LoadingMode)
            {
                // IsFilteringEnabled is set false before Clear, and this case never turns it back
                // on. The filter list ends up refreshed while filtering stays off.
                case RxListLoadParameters.LoadType.Clear:
                    IsFilteringEnabled = false;
                    Clear(loadingParameters.DefaultFilterList);
                    RefreshFilters(false);
                    break;

                case RxListLoadParameters.LoadType.AppendCollection:
                case RxListLoadParameters.LoadType.Clear | RxListLoadParameters.LoadType.Append:
                    // Both modes of this group reset the ingredient flag. Only the combined
                    // Clear|Append value empties the list first; AppendCollection adds to what is
                    // already there.
                    _ingredientSet = false;
                    if (loadingParameters.LoadingMode == (RxListLoadParameters.LoadType.Clear | RxListLoadParameters.LoadType.Append))
                        Clear(loadingParameters.DefaultFilterList);

                    // These two flags wrap the synchronous LoadCallback call and are set back as
                    // soon as it returns.
                    _isLoading = true;
                    LoadingData = true;
                    // A null SelectedPatient becomes the default value of its type, and a null
                    // PrescriptionCountCollection becomes an empty array.
                    // PrescriptionTotalCountCollection gets no null check, so it must be non-null
                    // here.
                    LoadCallback(new PrescriptionServiceTreeViewViewModelCallbackData(loadingParameters.SelectedPatient.GetValueOrDefault(),
                                                                                loadingParameters.PrescriptionServiceSummaryCollection,
                                                                                loadingParameters.PrescriptionTotalCountCollection.ToArray(),
                                                                                loadingParameters.PrescriptionServiceSummaryCheckedCollection,
                                                                                loadingParameters.PrescriptionCountCollection == null ? new PrescriptionCountDataContract[0] : loadingParameters.PrescriptionCountCollection.ToArray(),
                                                                                loadingParameters.AutoSelectPatientPortalQuickRxSelection,
                                                                                loadingParameters.PrescriptionIdentifierCustomCheckedCollection));

                    LoadingData = false;
                    _isLoading = false;
                    // Filtering is turned on only when the parameters report the last page, so a
                    // paged load keeps filtering off until its final page arrives.
                    IsFilteringEnabled = loadingParameters.IsLastPage();
                    break;

                case RxListLoadParameters.LoadType.Append:
                    AddNewPrescriptionCollection(loadingParameters);
                    if (ViewModelFactory.ApplicationContext.ActivePatient != null
                        && ViewModelFactory.ApplicationContext.ActivePatient.PatientPreAuthorizedRefills != null
                        )
                    {
                        // The lambda reads ActivePatient again when it runs, not when it is
                        // queued. It therefore uses the patient current at that moment, and the
                        // null check above applies only to the value at queue time.
                        Dispatcher.LaunchInUiThread(() => OnPatientPreAuthorizedRefillsChangedEvent(ViewModelFactory.ApplicationContext.ActivePatient.PatientPreAuthorizedRefills));
                    }
                    break;

                case RxListLoadParameters.LoadType.AppendDis:
                    // The continuation is stored before loading. Every summary in the collection
                    // must be a DisPrescriptionServiceSummaryDataContract, because Cast throws
                    // InvalidCastException on any other element.
                    DisQueryContinuation = loadingParameters.QueryPaginationInformation;
                    LoadDisPrescriptionService(loadingParameters.PrescriptionServiceSummaryCollection.Cast<DisPrescriptionServiceSummaryDataContract>().ToList());
                    break;

                case RxListLoadParameters.LoadType.Update | RxListLoadParameters.LoadType.Clear:
                    ReplacePrescriptionCollection(loadingParameters);
                    break;

                case RxListLoadParameters.LoadType.RefillService:
                    AddRefillPrescriptionService(loadingParameters);
                    break;

                // The count set here is the number of top-level LastServiceTreeItemViewModel
                // items. It is overwritten by the total count after the switch unless the
                // NoSelection early return is taken.
                case RxListLoadParameters.LoadType.ReturnPrevious | RxListLoadParameters.LoadType.Remove:
                    RemovePrescriptionCollection(loadingParameters);
                    loadingParameters.PrescriptionListCount = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().Count();
                    // The equality test sees NoSelection only when it is the sole flag. That
                    // return also skips the checked count refresh and the tab check.
                    if (loadingParameters.SelectionMode == Workflow.SelectionMode.NoSelection)
                    {
                        Active = true;
                        Loading = false;
                        return true;
                    }
                    break;

                case RxListLoadParameters.LoadType.AppendHistory | RxListLoadParameters.LoadType.Clear:
                    AddChildPrescriptionCollection(loadingParameters);
                    break;

                case RxListLoadParameters.LoadType.AppendHistory | RxListLoadParameters.LoadType.Clear | RxListLoadParameters.LoadType.IncludeLastService:
                    AddAllPrescriptionHistory(loadingParameters);
                    break;
            }

            // This total replaces any count set inside the switch, so on every path that reaches
            // here the caller sees the count of all items.
            loadingParameters.PrescriptionListCount = AllPrescriptions.Count();

            // CheckServiceCustom selection returns here, so for it the select, deselect and uncheck steps
            // below never run, and neither does the checked count refresh or the tab check.
            if ((loadingParameters.SelectionMode & Workflow.SelectionMode.CheckServiceCustom) == Workflow.SelectionMode.CheckServiceCustom)
            {
                // Selection is restored only for AppendCollection with a chosen service. It
                // happens only when the current selected item already carries that unique Id and a
                // SetTreeviewSelectedItem delegate is set; otherwise nothing is reselected.
                if (loadingParameters.LoadingMode == RxListLoadParameters.LoadType.AppendCollection && loadingParameters.SelectedPrescriptionService.HasValue)
                {
                    ServiceTreeItemViewModel serviceTreeItemViewModel = GetSelectedItem();
                    if (serviceTreeItemViewModel != null && serviceTreeItemViewModel.PrescriptionServiceUniqueId == loadingParameters.SelectedPrescriptionService.Value
                        && SetTreeviewSelectedItem != null
                        )
                        SetTreeviewSelectedItem(serviceTreeItemViewModel);
                }
                Active = true;
                Loading = false;
                return true;
            }

            // NoSelection is tested first, so when both clear flags are set the items are
            // deselected and the checked items stay checked.
            if ((loadingParameters.SelectionMode & Workflow.SelectionMode.NoSelection) != Workflow.SelectionMode.NoSelection
                &&
                (loadingParameters.SelectionMode & Workflow.SelectionMode.ClearChecked) != Workflow.SelectionMode.ClearChecked)
            {
                // Select first prescription...
                SelectPrescription(loadingParameters);
            }
            else if ((loadingParameters.SelectionMode & Workflow.SelectionMode.NoSelection) == Workflow.SelectionMode.NoSelection)
            {
                // deselect items
                UnSelectPescription();
            }
            else if ((loadingParameters.SelectionMode & Workflow.SelectionMode.ClearChecked) == Workflow.SelectionMode.ClearChecked)
            {
                // remove checked items
                ClearCheckedItems(false);
            }

            // Checked counts are notified first, then the first valid tab is picked if the
            // selected tab is hidden. The same two steps end four of the public methods below.
            RaiseCheckedPrescriptionCountsChanged();
            if (!IsSelectedTabVisible())
                SelectFirstValidTabIndex();
            Active = true;
            Loading = false;
            return true;
        }

        /// <summary>
        /// Returns the AllPrescriptions sequence itself, unlike the method below.
        /// </summary>
        public IEnumerable<ServiceTreeItemViewModel> GetPrescriptionServiceRxList()
        {
            return AllPrescriptions;
        }

        /// <summary>
        /// Joins the TryCopyCollection results of seven sublists in a fixed order: main, deferred,
        /// reference, OTC, DIS, administrative, electronic. Concat is deferred, so the joining
        /// happens only when the result is enumerated.
        /// </summary>
        public IEnumerable<ServiceTreeItemViewModel> GetCopyPrescriptionServiceRxList()
        {
            var mainList = PrescriptionMainList.TryCopyCollection();
            var deferredList = PrescriptionDeferredList.TryCopyCollection();
            var referenceList = PrescriptionReferenceList.TryCopyCollection();
            var otcList = PrescriptionOTCList.TryCopyCollection();
            var disList = PrescriptionDisList.TryCopyCollection();
            var administrativeList = PrescriptionAdministrativeServiceList.TryCopyCollection();
            var electronicList = PrescriptionElectronicRxDomainList.TryCopyCollection();
            return mainList.Concat(deferredList).Concat(referenceList).Concat(otcList).Concat(disList).Concat(administrativeList).Concat(electronicList);
        }

        public void PrescriptionServiceRxListSetCheckedPrescriptions(List<KeyValuePair<Guid, bool>> prescriptionServiceUniqueIds)
        {
            // A null list skips the checking step, but the counts notification and tab check still
            // run.
            if (prescriptionServiceUniqueIds != null)
            {
                SetCheckedPrescriptions(prescriptionServiceUniqueIds);
            }

            RaiseCheckedPrescriptionCountsChanged();
            if (!IsSelectedTabVisible())
                SelectFirstValidTabIndex();
        }

        public void PrescriptionServiceRxListOnTorsaTroPatientRequestsChanged(TorsaTroNewRequestRefillDataContract[] torsaTroRequestCollection)
        {
            // A null collection skips the handler, but the counts notification and tab check still
            // run.
            if (torsaTroRequestCollection != null)
            {
                Dispatcher.LaunchInUiThread(() => OnTorsaTroPatientRequestsChangedEvent(torsaTroRequestCollection));
            }

            RaiseCheckedPrescriptionCountsChanged();
            if (!IsSelectedTabVisible())
                SelectFirstValidTabIndex();
        }

        public void RefreshPatientPreAuthorizedRefills(PatientPreAuthorizedRefillsDataContract preAuthorizedRefills)
        {
            // A null refills contract skips the handler, but the counts and tab steps still run.
            if (preAuthorizedRefills != null)
            {
                Dispatcher.LaunchInUiThread(() => OnPatientPreAuthorizedRefillsChangedEvent(preAuthorizedRefills));
            }

            RaiseCheckedPrescriptionCountsChanged();
            if (!IsSelectedTabVisible())
                SelectFirstValidTabIndex();
        }

        /// <summary>
        /// Item1 is the filter and Item2 is the deleted-Rx flag. A null tuple or a null filter
        /// clears nothing and only runs the counts and tab steps. The LoadingData check always
        /// passes, because the line before it sets the flag.
        /// </summary>
        public void RefreshPrescriptionServiceRxList(Tuple<PrescriptionFilterDataContract, bool> parameters)
        {
            LoadingData = true;
            if (LoadingData && parameters != null)
            {
                var filter = parameters.Item1;
                var displayDeletedRx = parameters.Item2;
                if (filter != null)
                {
                    IsFilteringEnabled = false;
                    // The list is cleared with the new filter right away. The filter refresh and
                    // the deleted-Rx flag follow later, at Render priority.
                    Clear(filter);
                    Dispatcher.LaunchInUiThread(() =>
                    {
                        RefreshFilters(false);
                        // Writing the backing field skips the DisplayDeleteRx setter. Only
                        // PropertyChanged is raised, with no DisplayDeleteRxEvent and no filter
                        // re-apply.
                        _displayDeleteRx = displayDeletedRx;
                        _prescriptionFilterType = filter.PrescriptionFilterType;
                        RaisePropertyChanged(() => DisplayDeleteRx);
                    }, System.Windows.Threading.DispatcherPriority.Render);
                }
            }
            RaiseCheckedPrescriptionCountsChanged();
            if (!IsSelectedTabVisible())
                SelectFirstValidTabIndex();
        }

        /// <summary>
        /// Each item whose unique Id is a key in the list gets IsChecked set to that pair's value;
        /// items not in the list keep their state. Each key must appear once, or Single throws. For
        /// example, [(A,true),(B,false)] checks A, unchecks B and leaves C alone. The list must not
        /// be null.
        /// </summary>
        public void SetCheckedPrescriptions(List<KeyValuePair<Guid, bool>> prescriptionServiceUniqueIds)
        {
            var prescriptionItemForCheck = from p in AllPrescriptions
                                           where prescriptionServiceUniqueIds.Exists(k => k.Key == p.PrescriptionServiceUniqueId)
                                           select p;

            foreach (var prescriptionListItemViewModel in prescriptionItemForCheck)
            {
                prescriptionListItemViewModel.IsChecked =
                    prescriptionServiceUniqueIds.Single(p => p.Key == prescriptionListItemViewModel.PrescriptionServiceUniqueId).Value;
            }
        }

        /// <summary>
        /// The refresh is run through the dispatcher so the item flags change on the UI thread.
        /// </summary>
        private void OnHasNotesChangedEvent(HasNotesChangedEvent changedEvent)
        {
            Dispatcher.RunInUiThread(() => RefreshHasNotes(changedEvent));
        }
        
        private void RefreshHasNotes(HasNotesChangedEvent changedEvent)
        {
            var sourceUniqueId = changedEvent.SourceUniqueId;
            // The items of the event's source are refreshed: the prescription itself, its last service
            // or one of its history services.
            foreach (var prescription in AllPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(p => p.PrescriptionIdentifier == sourceUniqueId || p.PrescriptionServiceUniqueId == sourceUniqueId || p.Children.Any(h => h.PrescriptionServiceUniqueId == sourceUniqueId)))
            {
                // Notes with a null Source never count. A prescription note matches the
                // prescription identifier, and a dispense note matches the service unique Id.
                var hasNote = changedEvent.Notes.Any(n => n.Source != null && n.Source.UniqueId == prescription.PrescriptionIdentifier);
                var hasDispenseNote = changedEvent.Notes.Any(n => n.Source != null && n.Source.UniqueId == prescription.PrescriptionServiceUniqueId);
                // An alert note is an active prescription note with an alert detail.
                var hasAlertNote = changedEvent.Notes.Any(n => n.Source != null && n.Source.UniqueId == prescription.PrescriptionIdentifier && n.SourceType == Pharmacy.DataContract.ModuleType.Prescription && n.NoteDetails != null && n.NoteDetails.Any(d => d.Importance == Pharmacy.DataContract.Common.Importance.Alerte || d.Importance == Pharmacy.DataContract.Common.Importance.AlerteAndPrivate));
                // The prescription and alert flags change only with the notes of the prescription itself.
                if (prescription.PrescriptionIdentifier == sourceUniqueId)
                {
                    prescription.HasPrescriptionNote = hasNote;
                    prescription.HasAlertNote = hasAlertNote;
                }
                // The dispense flag changes only when the event's source is this item's own
                // service.
                if (prescription.PrescriptionServiceUniqueId == sourceUniqueId)
                    prescription.HasDispenseNote = hasDispenseNote;

                // Every child copies the parent's prescription and alert flags, even when the
                // source was another child. For example, if the source is child H2, the parent's
                // flags stay as they were, all children copy them, and only H2's dispense flag is
                // recomputed from notes whose source is H2.
                foreach (var historyItem in prescription.Children)
                {
                    hasDispenseNote = changedEvent.Notes.Any(n => n.Source != null && n.Source.UniqueId == historyItem.PrescriptionServiceUniqueId);
                    historyItem.HasPrescriptionNote = prescription.HasPrescriptionNote;
                    historyItem.HasAlertNote = prescription.HasAlertNote;
                    if (historyItem.PrescriptionServiceUniqueId == sourceUniqueId)
                        historyItem.HasDispenseNote = hasDispenseNote;
                }
            }
        }
        #endregion
        #region Protected methods

        /// <summary>
        /// Both enum lists are relocalized where they are. Reading
        /// TherapeuticComplianceCalculationDurationValues creates that list first if no read has
        /// happened yet.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            EnumViewModel<QuickRxSelectionShortcut>.RefreshLocalization(QuickRxSelectionShortcutEnums);
            EnumViewModel<DurationPeriod>.RefreshLocalization(TherapeuticComplianceCalculationDurationValues);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Setting the same value does nothing. A new value raises PropertyChanged, then
        /// DisplayDeleteRxEvent, and then applies the stored _prescriptionFilter again through
        /// ApplyPrescriptionFilter.
        /// </summary>
        public bool DisplayDeleteRx
        {
            get { return _displayDeleteRx; }
            set
            {
                if (_displayDeleteRx == value) return;
                _displayDeleteRx = value;
                
                RaisePropertyChanged(() => DisplayDeleteRx);

                Raise(new PrescriptionServiceTreeViewViewModelEvent.DisplayDeleteRxEvent(this, _displayDeleteRx));
                ApplyPrescriptionFilter(new PrescriptionFilterViewModelEvent.ApplyFilterEvent(this, new ApplyFilterEventArgs(null, Guid.Empty, _prescriptionFilter)));
            }
        }

        /// <summary>
        /// Shown only while the filter panel is visible, and only when the configuration allows
        /// deleted Rx or the user's role is in RolesUniqueIds.SyrafenUsers. A null user or a null
        /// role counts as not in that set.
        /// </summary>
        public bool DisplayDeleteRxIsVisible
        {
            get
            {
                var isSyrafenUser = ViewModelFactory.ApplicationContext.CurrentApplicationUserDataContract != null &&
                    ViewModelFactory.ApplicationContext.CurrentApplicationUserDataContract.RoleUniqueId != null &&
                    RolesUniqueIds.SyrafenUsers.Contains(ViewModelFactory.ApplicationContext.CurrentApplicationUserDataContract.RoleUniqueId.Value);

                // This is worked out on each read from the current user and the configuration;
                // nothing is cached.
                return IsFilterPanelVisible && (ViewModelFactory.ApplicationContext.GetConfiguration<bool>(Infrastructure.DataContract.Enum.ConfigurationProperty.DisplayDeletedRx) || isSyrafenUser);
            }
        }
        /// <summary>
        /// A new value raises the same RxAssessComplianceActiveEvent as the duration setter, so
        /// listeners always get the flag together with the current duration.
        /// </summary>
        public bool RxAssessComplianceActive
        {
            get { return _rxAssessComplianceActive; }
            set
            {
                if (_rxAssessComplianceActive != value)
                {
                    _rxAssessComplianceActive = value;
                    RaisePropertyChanged(() => RxAssessComplianceActive);
                    Raise(new PrescriptionServiceTreeViewViewModelEvent.RxAssessComplianceActiveEvent(this, new RxAssessComplianceActiveArgument { RxAssessCompliance = _rxAssessComplianceActive, CalculationDurationPeriod = TherapeuticComplianceCalculationDuration }));
                }
            }
        }
        /// <summary>
        /// A new KeyTip is built on each read, with the key sequence "C" shown to the left at
        /// offsets 23 and -23.
        /// </summary>
        public KeyTip RxAssessComplianceShortcutKeyTip
        {
            get
            {
                return new KeyTip { KeySequence = "C", ToolTipPlacementMode = PlacementMode.Left, ToolTipHorizontalOffset = 23, ToolTipVerticalOffset = -23 };
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<DurationPeriod>> TherapeuticComplianceCalculationDurationValues
        {
            // The list is built on the first read from all DurationPeriod values, and later reads
            // return that same instance.
            get { return _therapeuticComplianceCalculationDurationValues ?? (_therapeuticComplianceCalculationDurationValues = new ObservableConcurrentCollection<EnumViewModel<DurationPeriod>>(EnumViewModel<DurationPeriod>.GetItems(EnumHelper<DurationPeriod>.GetValues()))); }
        }
        
        /// <summary>
        /// A changed duration raises the event even while assessment is inactive. In that case the
        /// event carries RxAssessCompliance false.
        /// </summary>
        public DurationPeriod TherapeuticComplianceCalculationDuration
        {
            get { return _therapeuticComplianceCalculationDuration; }
            set
            {
                if (_therapeuticComplianceCalculationDuration != value)
                {
                    _therapeuticComplianceCalculationDuration = value;
                    RaisePropertyChanged(() => TherapeuticComplianceCalculationDuration);
                    Raise(new PrescriptionServiceTreeViewViewModelEvent.RxAssessComplianceActiveEvent(this, new RxAssessComplianceActiveArgument { RxAssessCompliance = RxAssessComplianceActive, CalculationDurationPeriod = _therapeuticComplianceCalculationDuration }));
                }
            }
        }

        public ObservableConcurrentCollection<RxSortingOptionShortcutModel> SortOptionViewModels { get; set; }

        /// <summary>
        /// Setting the same reference does nothing. A null value is stored without calling
        /// UpdateSort, but all three notifications are still raised.
        /// </summary>
        public RxSortingOptionShortcutModel SelectedSortOption
        {
            get { return _selectedSortOption; }
            set
            {
                if (value == _selectedSortOption)
                {
                    return;
                }
                _selectedSortOption = value;
                if (_selectedSortOption != null)
                {
                    UpdateSort(_selectedSortOption.Value);
                }

                RaisePropertyChanged(() => SelectedSortOption);
                RaisePropertyChanged(() => IsSortLabelVisible);
                RaisePropertyChanged(() => SortLabelText);
            }
        }

        #endregion

        #region Refactor TO deprecated

        /// <summary>
        /// TViewModel must be exactly LastServiceTreeItemViewModel or
        /// DisPrescriptionServiceTreeItemViewModel, because the test uses type equality. Any other
        /// type, a subclass included, throws ArgumentException. For the first type, a
        /// PlaceholderSummaryDataContract summary gives a placeholder item from the factory, and
        /// any other summary gives a new plain item.
        /// </summary>
        private LastServiceTreeItemViewModel CreateServiceItemViewModel<TViewModel>(PrescriptionServiceSummaryDataContract prescriptionServiceSummary, ILastServiceTreeItemViewModel lastServiceTreeItemViewModel = null) where TViewModel : LastServiceTreeItemViewModel, IContainerViewModel
        {
            LastServiceTreeItemViewModel prescriptionTreeItemViewModel;
            if (typeof(TViewModel) == typeof(LastServiceTreeItemViewModel))
            {
                if (prescriptionServiceSummary is PlaceholderSummaryDataContract)
                {
                    prescriptionTreeItemViewModel = GetViewModelFactory<PlaceholderTreeItemViewModel>().Value;
                    prescriptionTreeItemViewModel.PrescriptionServiceSummary = prescriptionServiceSummary;
                }
                else
                {
                    prescriptionTreeItemViewModel = new LastServiceTreeItemViewModel(CdmDataHandler);
                }
            }
            else if (typeof(TViewModel) == typeof(DisPrescriptionServiceTreeItemViewModel))
            {
                prescriptionTreeItemViewModel = CreateDisPrescriptionServiceTreeItem();
            }
            else
            {
                throw new ArgumentException("Unsupported TreeViewModel");
            }

            // Province and the six item event subscriptions are set up before the data contract is
            // applied.
            prescriptionTreeItemViewModel.Province = Province;
            Subscribe<ServiceTreeItemViewModelEvent.SelectedPrescription>(prescriptionTreeItemViewModel, PrescritionServiceSelected);
            Subscribe<ServiceTreeItemViewModelEvent.CheckedPrescription>(prescriptionTreeItemViewModel, PrescritionServiceChecked);
            Subscribe<ServiceTreeItemViewModelEvent.MouseOverPrescriptionEvent>(prescriptionTreeItemViewModel, OnMouseOverPrescriptionService);
            Subscribe<ServiceTreeItemViewModelEvent.MouseOverHoaEvent>(prescriptionTreeItemViewModel, OnMouseOverHoa);
            Subscribe<ServiceTreeItemViewModelEvent.StartConsultationPatientFile>(prescriptionTreeItemViewModel, StartConsultationPatientFile);
            Subscribe<ServiceTreeItemViewModelEvent.RefreshItemEvent>(prescriptionTreeItemViewModel, OnRefreshItemEvent);

            prescriptionTreeItemViewModel.SetLastServiceTreeItemDataContract(prescriptionServiceSummary);

            return prescriptionTreeItemViewModel;
        }

        /// <summary>
        /// This is virtual so a derived class can supply its own DIS item. By default it builds one
        /// with CdmDataHandler.
        /// </summary>
        protected virtual LastServiceTreeItemViewModel CreateDisPrescriptionServiceTreeItem()
        {
            return new DisPrescriptionServiceTreeItemViewModel(CdmDataHandler);
        }
        #endregion
    }
}
