/*
 * Lets a user pick special consideration codes for one third-party tab of a prescription or
 * clinical service and add them to a shared grid of applied codes. Navigation or
 * LoadSpecialConsiderations supplies the grid rows (Binding) and their tab grouping. Choosing a
 * tab (TabSelectedIndex) reads that third party's categorized codes through the search controller.
 * The callback builds a grouped list of code types, choosing a type fills CodeItems, and choosing
 * a code enables AddCommand. Added rows are marked IsNew and deleted rows only IsDeleted, so
 * Cancel can undo both. Save hands the whole Binding to UpdateBindingAction subscribers and raises
 * UpdateBindingEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.Proxy;
using Infrastructure.WPF.ViewModelService.Event;

using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
using Pharmacy.Presentation.Container;
using static Pharmacy.Presentation.Container.Event.Prescription.SpecialConsiderationsEditorViewModelEvent;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Editor view model behind ISpecialConsiderationsEditorViewModel; its state is rebuilt by
    /// LoadBinding followed by LoadGroupDescription, and the code-type and code lists are rebuilt
    /// whenever the selected tab changes.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<SpecialConsiderationsEditorViewModel, ISpecialConsiderationsEditorViewModel>))]
    public class SpecialConsiderationsEditorViewModel : ContainerViewModel, ISpecialConsiderationsEditorViewModel
    {
        #region Controller

        /// <summary>
        /// Wraps the factory passed to the constructor, so the controller is only created the first
        /// time BuildCodeTypes needs to read categories.
        /// </summary>
        private readonly Lazy<ISpecialConsiderationSearchController> _specialConsiderationSearchControllerLazy;

        private ISpecialConsiderationSearchController SpecialConsiderationSearchControllerLazy
        {
            get
            {
                return this._specialConsiderationSearchControllerLazy.Value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Counts only rows not soft-deleted, so a row removed through DeleteCommand stops counting
        /// while it stays in Binding; 0 when no binding is loaded yet.
        /// </summary>
        public int SpecialConsiderationsCount
        {
            get
            {
                if (this.Binding == null)
                {
                    return 0;
                }

                return this.Binding.Count(i => !i.IsDeleted);
            }
        }

        /// <summary>
        /// ListCollectionView over Binding; the GroupNames of its first group description are the
        /// third-party tabs that TabSelectedIndex points into.
        /// </summary>
        private ICollectionView _items;
        public ICollectionView Items
        {
            get
            {
                return this._items;
            }

            set
            {
                this._items = value;
                this.RaisePropertyChanged(() => this.Items);
            }
        }

        /// <summary>
        /// Rows shown in the grid: a copy of the collection received on load plus rows added here.
        /// Deletion only flags rows, so consumers must check IsDeleted.
        /// </summary>
        private ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> _binding;
        public ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> Binding
        {
            get
            {
                return this._binding;
            }

            set
            {
                this._binding = value;
                this.RaisePropertyChanged(() => this.Binding);
            }
        }

        /// <summary>
        /// Header text with the count of non-deleted rows; raised again after each add and delete.
        /// </summary>
        public string AppliedCodesHeader
        {
            get
            {
                return string.Format(Resources.SpecialConsiderationsEditorViewModel.AppliedCodes, this.SpecialConsiderationsCount);
            }
        }

        private int _tabSelectedIndex;
        public int TabSelectedIndex
        {
            get
            {
                return this._tabSelectedIndex;
            }

            // Assigning any index, even the current one, clears all code-type state and starts a
            // new category read for that tab.
            set
            {
                this._tabSelectedIndex = value;

                #region Build Types

                this.BuildCodeTypes();

                #endregion

                this.RaisePropertyChanged(() => this.TabSelectedIndex);
            }
        }

        /// <summary>
        /// Raw results of the last category read; BuildCodes filters this list and the search
        /// handler looks chosen codes up in it.
        /// </summary>
        private List<CategoryThirdPartyDataContract> _categoryThirdParties;

        /// <summary>
        /// Flat list of code-type entries, grouped in the view by CurrentGroup: per type, an "All"
        /// entry, then named categories by name, then at most one manual-input category.
        /// </summary>
        private ObservableConcurrentCollection<GroupedCategoryThirdParty> _groupedCategoryThirdParties;

        private ICollectionView _codeTypeItems;
        public ICollectionView CodeTypeItems
        {
            get
            {
                return this._codeTypeItems;
            }

            set
            {
                this._codeTypeItems = value;
                this.RaisePropertyChanged(() => this.CodeTypeItems);
            }
        }

        private GroupedCategoryThirdParty _codeTypeSelectedItem;
        public GroupedCategoryThirdParty CodeTypeSelectedItem
        {
            get
            {
                return this._codeTypeSelectedItem;
            }

            set
            {
                // Setting the code type, including to null, always replaces CodeItems with a
                // freshly filtered list, so the previously chosen code no longer appears in it.
                this._codeTypeSelectedItem = value;

                #region Build Code Items

                this.BuildCodes();

                #endregion

                this.RaisePropertyChanged(() => this.CodeTypeSelectedItem);
            }
        }

        private ObservableConcurrentCollection<SpecialConsiderationDataContract> _codeItems;
        public ObservableConcurrentCollection<SpecialConsiderationDataContract> CodeItems
        {
            get
            {
                return this._codeItems;
            }

            set
            {
                this._codeItems = value;
                this.RaisePropertyChanged(() => this.CodeItems);
            }
        }

        /// <summary>
        /// The code waiting to be added; AddCommand is enabled only while it is not null.
        /// </summary>
        private SpecialConsiderationDataContract _codeSelectedItem;
        public SpecialConsiderationDataContract CodeSelectedItem
        {
            get
            {
                return this._codeSelectedItem;
            }

            set
            {
                this._codeSelectedItem = value;
                this.RaisePropertyChanged(() => this.CodeSelectedItem);
                this._addCommand.RaiseCanExecuteChanged();
            }
        }

        private Guid? _currentThirdPartyUniqueId;
        /// <summary>
        /// Third party of the selected tab; Guid.Empty stands in for null wherever a non-nullable
        /// id is needed.
        /// </summary>
        private Guid? CurrentThirdPartyUniqueId
        {
            get
            {
                return this._currentThirdPartyUniqueId;
            }

            set
            {
                this._currentThirdPartyUniqueId = value;
                // Keeps SearchViewModel.CurrentInsurance in step, with both ids set to the tab's
                // third party id. Assigning this property therefore resolves the search view model
                // if it has not been created yet.
                SearchViewModel.CurrentInsurance = new InsuranceDataContract { UniqueId = (this._currentThirdPartyUniqueId.HasValue ? this._currentThirdPartyUniqueId.Value : Guid.Empty), ThirdPartyUniqueId = (this._currentThirdPartyUniqueId.HasValue ? this._currentThirdPartyUniqueId.Value : Guid.Empty) };
            }
        }
        public IThirdPartySettingsGridViewModel ThirdPartySettingsGridViewModel { get; set; }

        /// <summary>
        /// Patient card of the selected tab; new rows point to it and take its
        /// AdjudicatorAgreementType.
        /// </summary>
        private PatientCardDataContract _currentPatientCard;

        private IThirdPartyGroupViewModel _currentGroup;

        /// <summary>
        /// At most one of the current prescription and the current clinical service is normally
        /// set; new rows receive both fields as they stand.
        /// </summary>
        private DataContractBase _currentPrescription;

        private DataContractBase _currentClinicalService;

        private Guid ProductUniqueId { get; set; }

        private DateTime? ServiceDate { get; set; }

        /// <summary>
        /// Used in DoAdd to compute the start date of a new row.
        /// </summary>
        private DateTime? WrittenDate { get; set; }

        #endregion

        #region Commands

        private readonly DelegateCommand _addCommand;
        public ICommand AddCommand
        {
            get
            {
                return this._addCommand;
            }
        }

        private readonly DelegateCommand _saveCommand;
        public ICommand SaveCommand
        {
            get
            {
                return this._saveCommand;
            }
        }

        private readonly DelegateCommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                return this._cancelCommand;
            }
        }

        /// <summary>
        /// Takes the grid row to delete as the command parameter.
        /// </summary>
        private readonly DelegateCommand<IThirdPartySettingsGridViewItemModel> _deleteCommand;
        public ICommand DeleteCommand
        {
            get
            {
                return this._deleteCommand;
            }
        }

        #endregion

        #region Methods

        private bool CanDoAdd()
        {
            return this.CodeSelectedItem != null;
        }

        /// <summary>
        /// Creates a row for CodeSelectedItem unless a non-deleted row for the same patient card
        /// already has the same code. When both cards are present, comparing codes with == makes
        /// two null codes match, so a second "other" consideration on the same card is treated as a
        /// duplicate too. Rows where either card is null are never duplicates.
        /// </summary>
        public void DoAdd()
        {
            if (this.CodeSelectedItem == null)
            {
                return;
            }

            var item = this.Create(this.CodeSelectedItem);

            if (!this.Binding.Where(b => !b.IsDeleted && this.GetDataContract(b).PatientInsuranceCard != null && item.PatientInsuranceCard != null && this.GetDataContract(b).PatientInsuranceCard.UniqueId == item.PatientInsuranceCard.UniqueId && this.GetDataContract(b).SpecialConsiderationCode == item.SpecialConsiderationCode).Any() && item != null)
            {
                item.PrescriptionService = this._currentPrescription;

                item.ProfessionalService = this._currentClinicalService;

                // Rows added by hand carry SpecialConsiderationThirdParty.None and, from Create,
                // AutomaticSelection.None.
                item.SpecialConsiderationThirdParty = SpecialConsiderationThirdParty.None;

                // Replaces any StartDate that Create set, using the written date of the
                // prescription.
                item.StartDate = SpecialConsiderationHelper.GetStartDate(item.SpecialConsideration, this.WrittenDate, null);

                var dataModel = this.CreateDataModel(item);

                dataModel.CurrentGroup = this._currentGroup;

                // IsNew lets ClearBinding remove this row again when the user cancels.
                dataModel.IsNew = true;

                // The row is added through the dispatcher because Binding is the source of a bound
                // view; header and modified flag are updated in the same call so they match the
                // collection.
                DispatcherExtensions.RunInUiThread(Dispatcher.CurrentDispatcher, () =>
                {
                    this.Binding.Add(dataModel);
                    this.RaisePropertyChanged(() => this.AppliedCodesHeader);
                    this.IsItemModified = true;
                },
                    DispatcherPriority.Normal);

                this.RaisePropertyChanged(() => this.Binding);
            }
        }

        private bool _isItemModified;
        /// <summary>
        /// Dirty flag for the editor; every assignment, true or false, makes SaveCommand evaluate
        /// CanDoSave again.
        /// </summary>
        private bool IsItemModified
        {
            get
            {
                return this._isItemModified;
            }

            set
            {
                this._isItemModified = value;
                this._saveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// An empty or missing binding is valid. Otherwise any non-deleted row with no code fails,
        /// and so does any non-deleted row whose code is the "????" literal but lacks an exception
        /// drug code or a start date.
        /// </summary>
        private bool IsMandatoryInformationsValid()
        {
            if (this.Binding == null || !this.Binding.Any())
            {
                return true;
            }

            var hasEmptyCode = this.Binding.Any(i => string.IsNullOrEmpty(i.Code) && !i.IsDeleted);
            var hasInvalidRFU = this.Binding.Any(i => !string.IsNullOrEmpty(i.Code) && !i.IsDeleted && i.Code.Equals("????", StringComparison.InvariantCultureIgnoreCase) && (string.IsNullOrEmpty(i.ExceptionDrugCode) || !i.StartDate.HasValue));

            return !hasEmptyCode && !hasInvalidRFU;
        }

        /// <summary>
        /// Save needs both a change and valid rows. Since CanExecuteChanged is only raised when
        /// IsItemModified is assigned, edits inside a row reach the command through the Refresh
        /// navigation that sets the flag.
        /// </summary>
        private bool CanDoSave()
        {
            return this.IsItemModified && this.IsMandatoryInformationsValid();
        }

        /// <summary>
        /// Passes the Binding collection itself, including soft-deleted and new rows, first to
        /// UpdateBindingAction subscribers and then through UpdateBindingEvent.
        /// </summary>
        private void DoSave()
        {
            var handler = this.UpdateBindingAction;
            if (handler != null)
            {
                handler(this.Binding);
            }

            this.Raise(new UpdateBindingEvent(this, this.Binding));
        }

        /// <summary>
        /// Rolls back the rows first, so cancel listeners see the binding without rows added since
        /// loading and with delete and update flags reset.
        /// </summary>
        public void DoCancel()
        {
            this.ClearBinding();
            var handler = this.CancelAction;
            if (handler != null)
            {
                handler();
            }

            this.Raise(new CancelEvent(this));
        }

        /// <summary>
        /// Soft delete: the row stays in Binding with IsDeleted set, which the count, validation
        /// and duplicate check all skip, and ClearBinding can undo it.
        /// </summary>
        private void DeleteCommandExecute(IThirdPartySettingsGridViewItemModel item)
        {
            this.IsItemModified = true;
            item.IsDeleted = true;
            this.RaisePropertyChanged(()=> this.AppliedCodesHeader);
        }

        public event Action CancelAction;

        /// <summary>
        /// Receives the edited Binding on save.
        /// </summary>
        public event Action<ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel>> UpdateBindingAction;

        private ISpecialConsiderationSearchViewModel _searchViewModel;

        private readonly Lazy<ISpecialConsiderationSearchViewModel> _searchViewModelLazy;

        /// <summary>
        /// Resolves the search view model on first access and subscribes to its result event right
        /// then; because the field is assigned before subscribing, the handler is attached only
        /// once.
        /// </summary>
        public ISpecialConsiderationSearchViewModel SearchViewModel
        {
            get
            {
                if (this._searchViewModel == null)
                {
                    this._searchViewModel = this._searchViewModelLazy.Value;
                    this._searchViewModel.SearchResultChosenEvent += this.SearchViewModelSearchResultChosenEvent;
                }

                return this._searchViewModel;
            }
        }

        /// <summary>
        /// Turns a chosen search result into an added row: select the code type the result belongs
        /// to, which rebuilds CodeItems, then select the code there and run DoAdd.
        /// </summary>
        public void SearchViewModelSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            // Empty choices, and below any choice that is not a SpecialConsiderationDataContract,
            // are ignored.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            var selectedSpecialConsideration = e.Choice.Value as SpecialConsiderationDataContract;

            if (selectedSpecialConsideration != null)
            {
                this.SearchViewModel.SetSearchStringValue(string.Empty);


                #region Set Code Type

                if (this._categoryThirdParties != null)
                {
                    // Finds the category entry holding the chosen consideration, matched by
                    // UniqueId.
                    var categoryThirdParty = this._categoryThirdParties.FirstOrDefault(c => c.SpecialConsideration != null && c.SpecialConsideration.UniqueId == selectedSpecialConsideration.UniqueId);

                    // Prefers the code type with the same type and category; when none exists, the
                    // next step takes the entry of that type whose CategoryUniqueId is Guid.Empty.
                    // If the consideration is not in the loaded categories, both give null and
                    // CodeItems ends up empty.
                    var codeType = categoryThirdParty != null && categoryThirdParty.Category != null ? this._groupedCategoryThirdParties.FirstOrDefault(g => g.GroupType == categoryThirdParty.SpecialConsideration.Type && g.CategoryUniqueId == categoryThirdParty.Category.UniqueId) : null;
                    if (codeType == null)
                    {
                        codeType = categoryThirdParty != null ? this._groupedCategoryThirdParties.FirstOrDefault(g => g.GroupType == categoryThirdParty.SpecialConsideration.Type && g.CategoryUniqueId == Guid.Empty) : null;
                    }

                    // This runs BuildCodes, so CodeItems below already holds that type's codes.
                    this.CodeTypeSelectedItem = codeType;
                }

                #endregion


                #region Set Code

                if (this.CodeItems != null)
                {
                    // If the chosen code is not in the rebuilt list, CodeSelectedItem becomes null
                    // and DoAdd returns without adding.
                    this.CodeSelectedItem = this.CodeItems.FirstOrDefault(c => c.UniqueId == selectedSpecialConsideration.UniqueId);
                    this.DoAdd();
                }

                #endregion
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Commands are wired to their handlers here; the controller and the search view model are
        /// only created when first used.
        /// </summary>
        public SpecialConsiderationsEditorViewModel(Func<ISpecialConsiderationSearchController> specialConsiderationSearchController) :
            base(typeof(ISpecialConsiderationsEditorViewModel).Name)
        {
            this._addCommand = new DelegateCommand(this.DoAdd, this.CanDoAdd);

            this._saveCommand = new DelegateCommand(this.DoSave, this.CanDoSave);

            this._cancelCommand = new DelegateCommand(this.DoCancel);

            this._deleteCommand = new DelegateCommand<IThirdPartySettingsGridViewItemModel>(this.DeleteCommandExecute);

            // Lazy calls the supplied factory at most once, on first access to the controller
            // property.
            this._specialConsiderationSearchControllerLazy = new Lazy<ISpecialConsiderationSearchController>(specialConsiderationSearchController);

            this._searchViewModelLazy = this.GetViewModelFactory<ISpecialConsiderationSearchViewModel>();
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Resets tab-dependent state. Each setter below has side effects: clearing the code type
        /// empties CodeItems, clearing the code disables Add, and clearing the third party resets
        /// the search insurance to Guid.Empty.
        /// </summary>
        private void ClearAll()
        {
            this._categoryThirdParties = null;
            this._groupedCategoryThirdParties = null;
            this.CodeTypeItems = null;
            this.CodeTypeSelectedItem = null;
            this.CodeItems = null;
            this.CodeSelectedItem = null;
            this.CurrentThirdPartyUniqueId = null;
            this._currentPatientCard = null;
            this._currentGroup = null;
            this.SearchViewModel.ClearSearchResults();
        }

        /// <summary>
        /// Cancel rollback: removes rows added here and clears delete and update flags on the rest.
        /// </summary>
        private void ClearBinding()
        {
            if (this.Binding != null)
            {
                // Runs from the end so that removals at higher indexes, done in queue order, leave
                // the lower indexes still to be removed valid.
                for (int i = this.Binding.Count - 1; i >= 0; i--)
                {
                    if (this.Binding[i].IsNew)
                    {
                        // Copies the loop variable because the lambda runs later, and i itself is
                        // shared by all iterations of the for loop.
                        var index = i;
                        DispatcherExtensions.RunInUiThread(Dispatcher.CurrentDispatcher, () => this.Binding.RemoveAt(index), DispatcherPriority.Normal);
                    }
                }

                foreach (var item in this.Binding)
                {
                    item.IsDeleted = false;
                    item.IsUpdated = false;
                }
            }
        }

        /// <summary>
        /// Sets up the tab at TabSelectedIndex: clears everything, then stops unless Items has a
        /// first group description with a group name at that index which is a
        /// ThirdPartyGroupViewModel with a third party id.
        /// </summary>
        private void BuildCodeTypes()
        {
            this.ClearAll();

            if (this.Items == null || this.Items.GroupDescriptions == null || !this.Items.GroupDescriptions.Any())
            {
                return;
            }

            // Bounds check: with 2 group names, index 1 passes (2 < 2 is false) and index 2
            // returns (2 < 3).
            if (this.Items.GroupDescriptions[0].GroupNames.Count < this.TabSelectedIndex + 1)
            {
                return;
            }

            var thirdParty = this.Items.GroupDescriptions[0].GroupNames[this.TabSelectedIndex] as ThirdPartyGroupViewModel;
            if (thirdParty == null || !thirdParty.ThirdPartyUniqueId.HasValue)
            {
                return;
            }

            this.CurrentThirdPartyUniqueId = thirdParty.ThirdPartyUniqueId;
            this._currentPatientCard = thirdParty.PatientCard;
            this._currentGroup = thirdParty;
            // Reads parent categories with their special considerations, uncategorized ones
            // included, for the active province and this third party; BuildCodeTypesCallback
            // receives the results.
            this.SpecialConsiderationSearchControllerLazy.ReadAllParentCategoryThirdParties(new ReadAllParentCategoryThirdPartiesDataContract { CurrentContextProvince = this.ViewModelFactory.ApplicationContext.ActiveProvince, ReadParentWithSpecialConsiderations = true, ThirdPartyUniqueId = thirdParty.ThirdPartyUniqueId.Value, ReadUncategorizedSpecialConsiderations = true }, this.BuildCodeTypesCallback);

        }

        /// <summary>
        /// Builds the code-type list from the read results. With no results the list stays empty
        /// and CodeTypeItems keeps the null that ClearAll set.
        /// </summary>
        private void BuildCodeTypesCallback(IEnumerable<CategoryThirdPartyDataContract> results)
        {
            this._categoryThirdParties = results.ToList();

            this._groupedCategoryThirdParties = new ObservableConcurrentCollection<GroupedCategoryThirdParty>();

            if (!this._categoryThirdParties.Any())
            {
                return;
            }

            // One pass of the loop per special consideration type, in ascending order of the type
            // value.
            var grouped = this._categoryThirdParties.GroupBy(ctp => ctp.SpecialConsideration.Type).OrderBy(g => g.Key);

            // Groups the code-type view by each entry's CurrentGroup, which holds the same name
            // added here to GroupNames.
            var groupDescription = new PropertyGroupDescription("CurrentGroup");
            // Remembers the "All" entry of the first type processed, as the default selection.
            GroupedCategoryThirdParty otherGroupCategoryThirdParty = null;

            foreach (var group in grouped)
            {
                var groupType = group.Key;

                // The RFU type gets its own resource name; every other type uses its localized
                // enum text in the current UI culture.
                var groupName = groupType == SpecialConsiderationType.RFU ? Resources.SpecialConsiderationsEditorViewModel.RfuCodes : groupType.GetLocalizedText(Thread.CurrentThread.CurrentUICulture);

                groupDescription.GroupNames.Add(groupName);

                var groupedCategoryThirdParties = new ObservableConcurrentCollection<GroupedCategoryThirdParty>();

                // One entry per category of this type, named after the first row's category
                // description; a category is flagged as manual input when any of its codes is the
                // "????" literal. Rows without a category are reachable only through the type's
                // "All" entry.
                group.Where(g => g.Category != null).GroupBy(g => g.Category.UniqueId).ForEach(c =>
                {
                    groupedCategoryThirdParties.Add(new GroupedCategoryThirdParty
                    {
                        GroupType = groupType,
                        CurrentGroup = groupName,
                        CategoryName = c.ToList().First().Category.Description.Current,
                        CategoryUniqueId = c.ToList().First().Category.UniqueId,
                        IsManualInput = c.ToList().Any(m => m.SpecialConsideration.Code == "????")
                    });
                });

                var groupCategoryThirdParties = groupedCategoryThirdParties.OrderBy(g => g.CategoryName);

                // Only the first manual-input category by name is kept; it is appended after the
                // others, and any further manual-input categories are left out of the list.
                var groupCategoryThirdPartyManualInput = groupCategoryThirdParties.FirstOrDefault(o => o.IsManualInput);

                // Synthetic entry with IsAll set; BuildCodes lists every code of the type for it,
                // whatever the category.
                var groupCategoryThirdParty = new GroupedCategoryThirdParty
                {
                    GroupType = groupType,
                    CurrentGroup = groupName,
                    CategoryName = Resources.SpecialConsiderationsEditorViewModel.All,
                    IsAll = true
                };

                if (otherGroupCategoryThirdParty == null)
                {
                    otherGroupCategoryThirdParty = groupCategoryThirdParty;
                }

                // Resulting order per type, e.g. categories "B", "A" (manual) and "C" give: All,
                // B, C, A.
                this._groupedCategoryThirdParties.Add(groupCategoryThirdParty);
                groupCategoryThirdParties.ForEach(g =>
                {
                    if (!g.IsManualInput)
                    {
                        this._groupedCategoryThirdParties.Add(g);
                    }
                });

                if (groupCategoryThirdPartyManualInput != null)
                {
                    this._groupedCategoryThirdParties.Add(groupCategoryThirdPartyManualInput);
                }
            }

            var codeTypeCollectionViewSource = new ListCollectionView(this._groupedCategoryThirdParties);
            if (codeTypeCollectionViewSource.GroupDescriptions != null)
            {
                codeTypeCollectionViewSource.GroupDescriptions.Add(groupDescription);
            }

            this.CodeTypeItems = codeTypeCollectionViewSource;

            // Default selection: the frequent codes category if the third party has it, otherwise
            // the "All" entry of the first type. Setting it runs BuildCodes.
            var selectedCodeType = this._groupedCategoryThirdParties.FirstOrDefault(c => c.CategoryUniqueId == ConstantUniqueIds.FrequentCodesCategoryUniqueId);
            this.CodeTypeSelectedItem = selectedCodeType ?? otherGroupCategoryThirdParty;
        }

        /// <summary>
        /// Fills CodeItems for CodeTypeSelectedItem from the last read. CodeItems is always
        /// replaced, even when nothing is selected or no read has completed yet.
        /// </summary>
        public void BuildCodes()
        {
            this.CodeItems = new ObservableConcurrentCollection<SpecialConsiderationDataContract>();

            if (this.CodeTypeSelectedItem == null || this._groupedCategoryThirdParties == null)
            {
                return;
            }

            IOrderedEnumerable<CategoryThirdPartyDataContract> filteredCategory;

            // Codes are shown ordered by SpecialConsiderationAlphaNumericComparer, not by plain
            // string order.
            var sc = new SpecialConsiderationAlphaNumericComparer();

            if (this.CodeTypeSelectedItem.IsAll)
            {
                // "All": every code of the selected type, including codes without a category.
                filteredCategory = this._categoryThirdParties.Where(c => c.SpecialConsideration.Type == this.CodeTypeSelectedItem.GroupType).OrderBy(c => c.SpecialConsideration.Code, sc);
            }
            else
            {
                // A specific category: codes of the selected type in that category only.
                filteredCategory = this._categoryThirdParties.Where(c => c.Category != null && c.Category.UniqueId == this.CodeTypeSelectedItem.CategoryUniqueId && c.SpecialConsideration.Type == this.CodeTypeSelectedItem.GroupType).OrderBy(c => c.SpecialConsideration.Code, sc);
            }

            filteredCategory.ForEach(c => this.CodeItems.Add(c.SpecialConsideration));
        }

        /// <summary>
        /// Builds the data contract for a new row from the selected consideration and the current
        /// tab's card and third party. SpecialConsiderationCode is null for considerations
        /// SpecialConsiderationHelper counts as "other"; with no card, PatientInsuranceCard is null
        /// and the agreement type is None.
        /// </summary>
        public ThirdPartySpecialConsiderationDataContract Create(SpecialConsiderationDataContract specialConsideration)
        {
            var retVal = new ThirdPartySpecialConsiderationDataContract()
            {
                SpecialConsideration = specialConsideration,

                AutomaticSelection = SpecialConsiderationAutomaticSelection.None,

                PatientInsuranceCard = this._currentPatientCard == null ? null : new DataContractBase(this._currentPatientCard),

                SpecialConsiderationCode = SpecialConsiderationHelper.IsOtherSpecialConsideration(specialConsideration) ? null : specialConsideration.Code,

                SpecialConsiderationId = new DataContractBase(specialConsideration),

                ThirdPartyUniqueId = this.CurrentThirdPartyUniqueId ?? Guid.Empty,

                AdjudicatorAgreementType = this._currentPatientCard != null ? this._currentPatientCard.AdjudicatorAgreementType : AdjudicatorAgreementType.None
            };

            // Carrier code "41" and all Other-type considerations start now, in UTC; DoAdd
            // recomputes StartDate afterwards either way.
            if ((specialConsideration.Type == SpecialConsiderationType.Carrier && specialConsideration.Code == "41") || specialConsideration.Type == SpecialConsiderationType.Other)
            {
                retVal.StartDate = Infrastructure.Common.DateTimeContext.UtcNow;
            }

            return retVal;
        }

        /// <summary>
        /// Gets the data contract behind a grid row through AssignDataContext; the result stays
        /// null if that call assigns nothing.
        /// </summary>
        private ThirdPartySpecialConsiderationDataContract GetDataContract(IThirdPartySettingsGridViewItemModel item)
        {
            ThirdPartySpecialConsiderationDataContract retVal = null;
            this.AssignDataContext(item, ref retVal);
            return retVal;
        }

        /// <summary>
        /// Creates a grid row view model through the factory and navigates it with the contract, an
        /// insurance built from the current third party id, the product id and the service date, in
        /// that order. Returns null when the factory yields nothing.
        /// </summary>
        private IThirdPartySettingsGridViewItemModel CreateDataModel(ThirdPartySpecialConsiderationDataContract dataContract)
        {
            var viewModel = this.GetViewModelFactory<IThirdPartySettingsGridViewItemModel>(true).Value;

            if (viewModel != null)
            {
                viewModel.ThirdPartySettingsGridViewModel = this.ThirdPartySettingsGridViewModel;
                this.RequestNavigate(viewModel, NavigationRequestType.Navigate, new object[] { dataContract, new InsuranceDataContract { UniqueId = this._currentThirdPartyUniqueId.HasValue ? this._currentThirdPartyUniqueId.Value : Guid.Empty, ThirdPartyUniqueId = this._currentThirdPartyUniqueId.HasValue ? this._currentThirdPartyUniqueId.Value : Guid.Empty }, this.ProductUniqueId, this.ServiceDate });
            }

            return viewModel;
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Navigate requests qualify when any of the listed special consideration keys is present;
        /// Refresh requests qualify only with the item-modified key.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    return parameterCollection.Any() && (parameterCollection.ContainsKey("ParameterSpecialConsiderationBinding") || parameterCollection.ContainsKey("ParameterSpecialConsiderationItemsGroupDescriptions") || parameterCollection.ContainsKey("ParameterSpecialConsiderationCurrentPrescription") || parameterCollection.ContainsKey("ParameterSpecialConsiderationProductUniqueId") || parameterCollection.ContainsKey("ParameterSpecialConsiderationServiceDate") || parameterCollection.ContainsKey("ParameterSpecialConsiderationWrittenDate"));
                case NavigationRequestType.Refresh:
                    return parameterCollection.Any() && parameterCollection.ContainsKey("ParameterSpecialConsiderationItemModified");
            }

            return false;
        }

        /// <summary>
        /// Applies each known key present. Only binding and group descriptions mark the result as
        /// handled.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var handled = false;

            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationBinding"))
                    {
                        var binding = (ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel>)parameterCollection["ParameterSpecialConsiderationBinding"];
                        this.LoadBinding(binding);
                        handled = true;
                    }

                    // Handled after the binding because LoadGroupDescription works on Items, which
                    // LoadBinding creates.
                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationItemsGroupDescriptions"))
                    {
                        var groupDescriptions = (ObservableCollection<GroupDescription>)parameterCollection["ParameterSpecialConsiderationItemsGroupDescriptions"];
                        this.LoadGroupDescription(groupDescriptions);
                        handled = true;
                    }

                    // Prescription and clinical service exclude each other: each key clears the
                    // other field, and when both keys are sent the clinical service, read second,
                    // wins.
                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationCurrentPrescription"))
                    {
                        this._currentPrescription = (DataContractBase)parameterCollection["ParameterSpecialConsiderationCurrentPrescription"];
                        this._currentClinicalService = null;
                    }

                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationCurrentClinicalService"))
                    {
                        this._currentPrescription = null;
                        this._currentClinicalService = (DataContractBase)parameterCollection["ParameterSpecialConsiderationCurrentClinicalService"];
                    }

                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationProductUniqueId"))
                    {
                        this.ProductUniqueId = (Guid)parameterCollection["ParameterSpecialConsiderationProductUniqueId"];
                    }

                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationServiceDate"))
                    {
                        this.ServiceDate = (DateTime?)parameterCollection["ParameterSpecialConsiderationServiceDate"];
                    }

                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationWrittenDate"))
                    {
                        this.WrittenDate = (DateTime?)parameterCollection["ParameterSpecialConsiderationWrittenDate"];
                    }
                    break;
                case NavigationRequestType.Refresh:
                    // A row edited elsewhere reports back here so that Save can become enabled.
                    if (parameterCollection.ContainsKey("ParameterSpecialConsiderationItemModified"))
                    {
                        this.IsItemModified = true;
                    }
                    break;
            }

            return new NavigationResult(handled);
        }

        /// <summary>
        /// Direct-call counterpart of Navigate with every parameter given; the binding must be
        /// loaded before the group descriptions.
        /// </summary>
        public void LoadSpecialConsiderations(ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> items, ObservableCollection<GroupDescription> groupDescriptions, DataContractBase prescription, DataContractBase clinicalService, Guid productUniqueId, DateTime? serviceDate)
        {
            this.LoadBinding(items);
            this.LoadGroupDescription(groupDescriptions);
            this._currentPrescription = prescription;
            this._currentClinicalService = clinicalService;
            this.ProductUniqueId = productUniqueId;
            this.ServiceDate = serviceDate;
        }

        /// <summary>
        /// Copies the incoming rows into a new collection, so adds and removals here leave the
        /// caller's collection unchanged, while the row objects themselves are shared with the
        /// caller. A null input gives an empty grid.
        /// </summary>
        private void LoadBinding(ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> binding)
        {
            this.SearchViewModel.SetSearchStringValue(string.Empty);
            this.Binding = new ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel>();

            if (binding != null)
            {
                this.Binding.AddRange(binding);
            }

            // A new view replaces the old one, so group descriptions must be applied afterwards by
            // LoadGroupDescription.
            this.Items = new ListCollectionView(this.Binding);
            this.RaisePropertyChanged(() => this.SpecialConsiderationsCount);
            this.RaisePropertyChanged(() => this.AppliedCodesHeader);
        }

        /// <summary>
        /// Applies the tab grouping to Items and selects the first active third-party tab, or tab 0
        /// when none is active; e.g. tabs inactive, active, active give index 1. Requires Items to
        /// be set by LoadBinding first.
        /// </summary>
        private void LoadGroupDescription(ObservableCollection<GroupDescription> groupDescriptions)
        {
            var idx = 0;
            var index = 0;
            var isActiveTabFound = false;

            if (this.Items.GroupDescriptions != null)
            {
                this.Items.GroupDescriptions.Clear();
            }

            if (this.Items.GroupDescriptions != null && groupDescriptions != null)
            {
                groupDescriptions.ForEach(g =>
                {
                    this.Items.GroupDescriptions.Add(g);
                });

                if (this.Items.GroupDescriptions.Any())
                {
                    foreach (var n in this.Items.GroupDescriptions[0].GroupNames)
                    {
                        var tp = n as ThirdPartyGroupViewModel;
                        if (tp != null)
                        {
                            if (tp.IsActive)
                            {
                                if (!isActiveTabFound)
                                {
                                    idx = index;
                                    isActiveTabFound = true;
                                }
                            }
                        }

                        index++;
                    }
                }
            }

            this.RaisePropertyChanged(() => this.Items);
            // The setter rebuilds the code types for that tab.
            this.TabSelectedIndex = idx;

            #region Build Types

            // BuildCodeTypes runs here after the TabSelectedIndex setter has also run it; each run
            // starts with ClearAll and issues its own controller read.
            this.BuildCodeTypes();

            #endregion

            // A freshly loaded editor starts unmodified, so Save stays disabled until a row is
            // added, deleted or reported changed.
            this.IsItemModified = false;
        }

        #endregion

    }
}
