/*
 * Sorts and client-side filters the prescription tree. LoadSortOptionViewModels builds the enabled
 * sort options from a configured flag mask and selects the default. UpdateSort swaps the shared
 * _prescriptionServiceSummaryComparer, and SortList then rebuilds the five category lists in the
 * new order. The prescriber, brand-name/ingredient and date filters are combined in
 * IsValidClientFilters. ApplyClientFilters writes IsVisible on each top-level item and refreshes
 * the collection views, which read that flag through VisibleFilter. Ingredient names are fetched
 * in one batch by SetIngredients; only after that batch returns (_ingredientSet) are single items
 * refreshed by UpdateIngredientForPrescriptionService.
 */
using Infrastructure.Common.Configuration;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.Workflow.Client.Proxy;
using Infrastructure.WPF.KeyTips;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        public bool IsSortLabelVisible
        {
            get
            {
                // The label shows only when an option is selected and it differs from the
                // configured default order.
                return SelectedSortOption != null &&
                    SelectedSortOption.Value != GetConfiguration<SortingOptions>(ConfigurationProperty.RxDefaultSortingOrder);
            }
        }

        public string SortLabelText
        {
            get
            {
                // With no selection the label is formatted with an empty option text.
                string selectedSortOptionText = SelectedSortOption != null?
                    EnumHelper<SortingOptions>.GetStringDataContract(SelectedSortOption.Value).Current:
                    string.Empty;
                return string.Format(Global.SortedBy, selectedSortOptionText);
            }
        }

        private void LoadSortOptionViewModels()
        {

            List<EnumViewModel<SortingOptions>> sortingOptions = EnumViewModel<SortingOptions>.GetItemsAsList(EnumHelper<SortingOptions>.GetValues());
            // The configured integer is used as a SortingOptions bit mask; each enum value whose
            // bits are all set in it becomes a selectable option.
            int sortingOptionActivated = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.RxSortingOptionsActivation);
            SortingOptions defaultSortingOrder = ViewModelFactory.ApplicationContext.GetConfiguration<SortingOptions>(ConfigurationProperty.RxDefaultSortingOrder);
            // The default order is ORed into the mask so it is always offered, even when the
            // activation setting leaves it out.
            sortingOptionActivated |= (int)defaultSortingOrder;

            SortOptionViewModels = new ObservableConcurrentCollection<RxSortingOptionShortcutModel>(
                sortingOptions.Where(i=> ((SortingOptions)sortingOptionActivated).HasFlag(i.Value))
                .Select(so => new RxSortingOptionShortcutModel(so)));
            SetDefaultSortOption(defaultSortingOrder);            
        }

        private void SetDefaultSortOption(SortingOptions defaultSortOption = SortingOptions.None)
        {
            // Passing None (the parameter default) makes the method read the default order from
            // configuration itself.
            var defaultOption = defaultSortOption != SortingOptions.None ?
                defaultSortOption : ViewModelFactory.ApplicationContext.GetConfiguration<SortingOptions>(ConfigurationProperty.RxDefaultSortingOrder);

            // The comparer is replaced before the selection changes, so a sort triggered by the
            // new selection already uses the default ordering.
            _prescriptionServiceSummaryComparer = new SortOptionsConverter().ConvertToComparer(defaultOption, false);
            // Yields null if the option is not in SortOptionViewModels; IsSortLabelVisible then
            // reports false and SortLabelText is formatted with an empty option text.
            SelectedSortOption = SortOptionViewModels.FirstOrDefault(i => i.Value == defaultOption);

            RaisePropertyChanged(() => SortOptionViewModels);           
        }

        private void UpdateSort(SortingOptions sortingOption)
        {
            // SortList reads this field, so the comparer must be assigned before the call.
            _prescriptionServiceSummaryComparer = new SortOptionsConverter().ConvertToComparer(sortingOption, false);
            SortList();
        }

        private void SortList()
        {
            // Only top-level LastServiceTreeItemViewModel entries are sorted; any other items in
            // AllLocalPrescriptions are not passed on to the rebuild.
            var prescriptions = AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().ToList();
            // List.Sort is not stable, so items the comparer treats as equal may change relative
            // order on each sort.
            prescriptions.Sort(new ServiceTreeItemViewModelComparer(_prescriptionServiceSummaryComparer));

            foreach (var item in prescriptions)
            {
                // Each item is collapsed and its children-loaded flag cleared before the lists are
                // rebuilt.
                item.IsExpanded = false;
                item.AreChildrenLoaded = false;
            }
            // All five lists are emptied so they are refilled only from the sorted list passed to
            // UpdateLocalPrescriptionServices.
            PrescriptionMainList.Clear();
            PrescriptionDeferredList.Clear();
            PrescriptionOTCList.Clear();
            PrescriptionReferenceList.Clear();
            PrescriptionAdministrativeServiceList.Clear();

            UpdateLocalPrescriptionServices(prescriptions);
            RaiseListsHeaderContentChanged();
            RaiseListVisibilityChanged();
        }

        public KeyTip SortOptionShortcutKeyTip
        {
            get
            {
                // A new KeyTip instance is built on every read.
                return new KeyTip
                {
                    KeySequence = "D",
                    ToolTipPlacementMode = System.Windows.Controls.Primitives.PlacementMode.Left,
                    ToolTipHorizontalOffset = 23,
                    ToolTipVerticalOffset = -23
                };
            }
        }

        public IEnumerable<string> BrandNameIngredientFilters
        {
            get
            {
                // Brand names come from every top-level item; ingredient names only from items
                // whose ingredients have been loaded, so the list grows after SetIngredients
                // completes.
                var brandNames = AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().Select(ps => ps.PrescriptionServiceSummary.MedicationName);
                var ingredientNames = AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(ps => ps.PrescriptionServiceSummary.ProductIngredients != null).SelectMany(ps => ps.PrescriptionServiceSummary.ProductIngredients).Select(p => p.Name.Current);
                // The result is the sorted set of unique brand and ingredient names.
                return brandNames.Union(ingredientNames).Distinct().OrderBy(p => p);
            }
        }

        public IEnumerable<string> PrescriberFilterItems
        {
            get
            {
                // Blank or whitespace prescriber names are dropped before de-duplication and
                // sorting.
                var prescribersList = AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(ps => !string.IsNullOrWhiteSpace(ps.PrescriberName)).Select(ps => ps.PrescriberName).Distinct().OrderBy(p => p).ToList();
                // The empty entry at index 0 is the no-filter choice; ApplyPrescriberFilter treats
                // an empty selection as matching every item.
                prescribersList.Insert(0,string.Empty);
                return prescribersList;
            }
        }

        public string SelectedPrescriberFilterItem
        {
            get { return _selectedPrescriberFilterItem; }
            set
            {
                // Every assignment re-runs the client filters, even when the value is unchanged.
                _selectedPrescriberFilterItem = value;
                RaisePropertyChanged(() => SelectedPrescriberFilterItem);
                ApplyClientFilters();
            }
        }

        public ObservableCollection<string> SelectedBrandNameIngredientFilter
        {
            get
            {
                return _selectedBrandNameIngredientFilter;
            }
        }

        private void ResetRxExcludedFromFilter()
        {
            // Items exempted from filtering are cleared here so that each filter pass starts with
            // no exemptions.
            foreach (var lst in AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().Where(p => p.PrescriptionServiceSummary.IsExcludedFromFilter))
            {
                lst.PrescriptionServiceSummary.IsExcludedFromFilter = false;
                lst.RaisePropertyChanged();
            }
        }

        #region Client Filters

        /// <summary>
        /// Placeholder summaries and exempted items pass regardless of the other filters.
        /// </summary>
        private static bool ApplyExcludeFilter(LastServiceTreeItemViewModel ls)
        {
            return ls.PrescriptionServiceSummary is PlaceholderSummaryDataContract || ls.PrescriptionServiceSummary.IsExcludedFromFilter;
        }

        private bool ApplyPrescriberFilter(LastServiceTreeItemViewModel ls)
        {
            // A null or empty selection matches everything; otherwise the prescriber name must
            // match exactly, case included.
            return string.IsNullOrEmpty(_selectedPrescriberFilterItem) || ls.PrescriberName == _selectedPrescriberFilterItem;
        }

        private bool ApplyBrandNameIngredientFilter(LastServiceTreeItemViewModel ls)
        {
            // An empty selection matches everything; otherwise an item passes when any selected
            // term occurs, ignoring case, in its medication name or in one of its loaded
            // ingredient names; for example "amox" matches "Amoxicillin".
            return !SelectedBrandNameIngredientFilter.Any()
               || SelectedBrandNameIngredientFilter.Any(f => ls.MedicationName.IndexOf(f, StringComparison.InvariantCultureIgnoreCase) >= 0
               || (ls.PrescriptionServiceSummary.ProductIngredients != null && ls.PrescriptionServiceSummary.ProductIngredients.Select(p => p.Name.Current.ToUpperInvariant()).Any(p => p.Contains(f.ToUpperInvariant()))));
        }

        private bool ApplyDatesFilter(LastServiceTreeItemViewModel ls)
        {
            // The date filter is off when either bound is missing or the range is inverted.
            if (DateFrom == null
                || DateTo == null
                || DateFrom > DateTo)
            {
                return true;
            }

            // Both bounds are inclusive and only the date part is compared; the written date is
            // used when there is no service date.
            return (ls.ServiceDate != null
                        && DateFrom <= ls.ServiceDate.Value.Date
                        && DateTo >= ls.ServiceDate.Value.Date) || (ls.ServiceDate == null
                                                                   && DateFrom <= ls.WrittenDate.Date
                                                                   && DateTo >= ls.WrittenDate.Date);
        }

        private T GetConfiguration<T>(Guid configurationProperty)
        {
            return ViewModelFactory.ApplicationContext.GetConfiguration<T>(configurationProperty);
        }

        /// <summary>
        /// True only while ApplyClientFilters is running.
        /// </summary>
        public bool IsOnApplyFilters { get; private set; }

        /// <summary>
        /// Apply Filters in PrescriptionServiceSummary information
        /// </summary>
        private void ApplyClientFilters()
        {
            IsOnApplyFilters = true;

            // Exemptions are cleared first so IsValidClientFilters evaluates every item against
            // the current filters.
            ResetRxExcludedFromFilter();

            var rxCollection = AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().ToList();

            var filteredPrescriptions = rxCollection.FindAll(IsValidClientFilters);

            foreach (var rx in rxCollection)
            {
                // A hidden parent hides all of its children; a visible parent leaves its
                // children's visibility as it was.
                rx.IsVisible = filteredPrescriptions.Contains(rx);
                if (!rx.IsVisible)
                {
                    // The foreach casts each child to HistoryServiceTreeItemViewModel; a child of
                    // another type throws InvalidCastException.
                    foreach (HistoryServiceTreeItemViewModel child in rx.Children)
                    {
                        child.IsVisible = false;
                    }
                }
            }

            // Checked items and the tab selection are reset after visibility changes, and the
            // views are refreshed so VisibleFilter re-reads IsVisible before the headers and found
            // counts are raised.
            ClearCheckedItems(true);
            SetTabSelectedItem(true, false);
            RefreshListsView();
            RaiseListsHeaderContentChanged();
            RaiseListsPrescriptionFoundChanged();

            IsOnApplyFilters = false;
        }

        private bool IsValidClientFilters(LastServiceTreeItemViewModel ls)
        {
            // An excluded or placeholder item passes at once; any other item must pass all three
            // filters.
            return ApplyExcludeFilter(ls) || (ApplyPrescriberFilter(ls) && ApplyBrandNameIngredientFilter(ls) && ApplyDatesFilter(ls));
        }

        private void SelectedBrandNameIngredientFilter_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ApplyClientFilters();
            // The prescriber list is re-raised after each filter change.
            RaisePropertyChanged(() => PrescriberFilterItems);
        }
        #endregion


        #region Filter

        private void ResetFilters(bool resetServerCallFilter)
        {
            // Assigning through the property runs ApplyClientFilters with the cleared prescriber.
            SelectedPrescriberFilterItem = string.Empty;
            SelectedBrandNameIngredientFilter.Clear();
            TimePeriodFilter = TimePeriodFilter.OneMonth;
            DateFrom = null;
            DateTo = null;
            TherapeuticComplianceCalculationDuration = ViewModelFactory.ApplicationContext.GetConfiguration<DurationPeriod>(ConfigurationProperty.TherapeuticComplianceCalculationDuration);
            DisFilterIsExpanded = IsNewfoundlandAndLabradorDisActivated;

            // With true, the values go through the property setters; with false, the backing
            // fields are written directly and only change notifications are raised, so the
            // setters' own logic is not run.
            if (resetServerCallFilter)
            {
                DisplayDeleteRx = false;
                PrescriptionFilterType = DefaultPrescriptionFilter;
            }
            else
            {
                _displayDeleteRx = false;
                _prescriptionFilterType = DefaultPrescriptionFilter;
                RaisePropertyChanged(() => DisplayDeleteRx);
                RaisePropertyChanged(() => PrescriptionFilterType);
            }

        }

        private void UpdateSummaryIngredient(Dictionary<Guid, IngredientDataContract[]> ingredients)
        {
            // Each summary looks up its ingredients by unique id; a missing key yields the default
            // pair, whose Value is null, so ProductIngredients becomes null.
            foreach (var pescriptionServiceSumary in AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().Select(ls => ls.PrescriptionServiceSummary))
            {
                var ingredient = ingredients.FirstOrDefault(p => p.Key == pescriptionServiceSumary.PrescriptionServiceUniqueId);
                pescriptionServiceSumary.ProductIngredients = ingredient.Value;
            }
        }

        public void SetIngredients()
        {
            // _ingredientSet is set only in the callback, so calls made while a request is pending
            // send another request.
            if (!_ingredientSet)
            {
                IsLoadingIngredients = true;
                Controller.GetIngredients(AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().
                    Select(ls => new GetPrescriptionServiceIngredientsDataContract()
                    {
                        PrescriptionServiceUniqueId = ls.PrescriptionServiceSummary.PrescriptionServiceUniqueId,
                        ProductUniqueId = ls.PrescriptionServiceSummary.ProductUniqueId
                    }).ToArray(), GetIngredientsCallBack);
            }
        }

        public bool IsLoadingIngredients
        {
            get { return _isLoadingIngredients; }
            set
            {
                // An unchanged value raises no notification.
                if (_isLoadingIngredients == value)
                    return;
                _isLoadingIngredients = value;
                RaisePropertyChanged(() => IsLoadingIngredients);
            }
        }

        public void GetIngredientsCallBack(Dictionary<Guid, IngredientDataContract[]> ingredients)
        {
            UpdateSummaryIngredient(ingredients);
            // The flag is set after the summaries are updated, which enables per-item refreshes in
            // UpdateIngredientForPrescriptionService.
            _ingredientSet = true;
            IsLoadingIngredients = false;
        }

        #endregion

        #region IListView Interface

        private static bool VisibleFilter(object item)
        {
            // Any item that is not a top-level prescription always passes the view filter.
            var serviceTreeItemViewModel = item as LastServiceTreeItemViewModel;
            if (serviceTreeItemViewModel == null)
            {
                return true;
            }
            return serviceTreeItemViewModel.IsVisible;
        }

        /// <summary>
        /// Each of the five collection views is refreshed so its filter runs again.
        /// </summary>
        public void RefreshListsView()
        {
            MainListCollectionView.Refresh();
            OtcListCollectionView.Refresh();
            DeferedListCollectionView.Refresh();
            ReferenceListCollectionView.Refresh();
            AdministrativeListCollectionView.Refresh();
        }

        #endregion

        private void UpdateIngredientForPrescriptionService(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            // Before the batch load has completed, nothing is fetched here.
            if (_ingredientSet)
            {
                Controller.GetIngredients(new[]
                {
                    new GetPrescriptionServiceIngredientsDataContract
                    {
                        PrescriptionServiceUniqueId = prescriptionServiceSummary.PrescriptionServiceUniqueId,
                        ProductUniqueId = prescriptionServiceSummary.ProductUniqueId
                    }
                }, ((ingredients) =>
                {
                    // A missing key sets the ingredients to null instead of keeping the old array.
                    prescriptionServiceSummary.ProductIngredients = ingredients.ContainsKey(prescriptionServiceSummary.PrescriptionServiceUniqueId) ?
                        ingredients[prescriptionServiceSummary.PrescriptionServiceUniqueId] : null;
                }));
            }
        }

        private void UpdateFilters(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            UpdateIngredientForPrescriptionService(prescriptionServiceSummary);
            // The prescriber list is re-raised because the summary's prescriber may be new or
            // changed.
            RaisePropertyChanged(() => PrescriberFilterItems);
        }

        public bool DisFilterIsExpanded
        {
            get { return _disFilterIsExpander; }
            set
            {
                _disFilterIsExpander = value;
                RaisePropertyChanged(() => DisFilterIsExpanded);
            }
        }

        private bool IsFilteredItems()
        {
            // Any hidden top-level item means a client filter is currently hiding results.
            return AllLocalPrescriptions.OfType<LastServiceTreeItemViewModel>().Any(ls => !ls.IsVisible);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Both navigation overrides throw RequestNavigateDeprecatedException with this type
            // and the request type.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
