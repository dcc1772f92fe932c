/*
 * Keeps a list of automatic-dispenser outputs for one screen: it loads them page by page, groups
 * and sorts them for a WPF tree, and tracks check boxes that drive the delete, send and confirm
 * commands. Derived classes supply the actual loading through LoadAutomaticDispensersTransactions.
 * Their results come back through LoadAutomaticDispensersTransactionsCallback, which records
 * per-group totals in _groupCountDetails and then rebuilds or merges the item collection. Every
 * rebuild ends in BuildAndValidateTransactionTreeItemViewModelCollection, which checks patient
 * profiles before publishing the list. Selecting an item loads its compliance-pack details, and
 * the time columns and rows of the grid are built through delegates that the view assigns.
 * Navigation requests load or clear the list, and status notifications add, update or remove
 * single outputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.Enum;
using static Pharmacy.Presentation.Module.Transaction.PrismEvents.AutomaticDispenserTransactionViewModelEvent;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Abstract base for the dispenser transaction screens. Derived classes provide the loader, the
    /// statuses shown, the grouping choices, IsEnabled, CanSendToDispenser and the send and confirm
    /// actions, and this class handles everything shared around them.
    /// </summary>
    public abstract class AutomaticDispenserTransactionViewModel : ContainerViewModel, IAutomaticDispenserTransactionViewModel
    {

        #region Fields

        /// <summary>
        /// Each command is created once in the constructor and exposed through a getter. The select
        /// and unselect commands of a pair share one method and differ only in the bool they pass.
        /// </summary>
        private readonly DelegateCommand _selectAllTransactionsCommand;
        private readonly DelegateCommand _unselectAllTransactionsCommand;
        private readonly DelegateCommand _indeterminateSelectTransactionsCommand;
        private readonly DelegateCommand<Object> _selectTransactionGroupCommand;
        private readonly DelegateCommand<Object> _unselectTransactionGroupCommand;
        private readonly DelegateCommand<Object> _pagingCommand;
        private readonly DelegateCommand _groupPagingCommand;
        private readonly DelegateCommand<Object> _indeterminateTransactionGroupCommand;
        private readonly DelegateCommand<long?> _startConsultationRxCommand;
        /// <summary>
        /// The controllers are wrapped in Lazy, so none is created until the matching property at
        /// the bottom of the class is first read.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IPatientModuleController> _patientModuleController;
        private readonly Lazy<ICompliancePackOutputHelper> _compliancePackOutputHelper;
        /// <summary>
        /// The search view model's events are subscribed on the first read of
        /// OutputSearchViewModel, not in the constructor.
        /// </summary>
        private readonly Lazy<IOutputSearchViewModel> _searchViewModelFactory;
        /// <summary>
        /// OnTransactionStatusAvailable hands its work to this queue as an action instead of
        /// running it during the navigation call. The string only labels the queue.
        /// </summary>
        private readonly QueueableController _transactionStatusAvailableQueue = new QueueableController("AutomaticDispenserTransactionViewModel.OnTransactionStatusAvailable");

        protected const int _pagingMaxSize = 250; // Max number of transactions loaded at startup and with the paging button
        protected const int _groupPagingMaxSize = 10; // Max number of groups loaded at startup and with the paging button

        /// <summary>
        /// These are 1-based paging cursors. ResetPaging restores them, and PagingExecute and
        /// GroupPagingExecute move them before an append load. They are protected, so overrides of
        /// LoadAutomaticDispensersTransactions can read them.
        /// </summary>
        protected int _pagingStart = 1;
        protected int _groupPagingStart = 1;
        /// <summary>
        /// Holds 10 (_groupPagingMaxSize) when whole groups are paged, and 1 when PagingExecute
        /// pages inside a single group.
        /// </summary>
        protected int _groupPagingCurrentSize = _groupPagingMaxSize;

        /// <summary>
        /// Keyed by grouping name under the current grouping option. Index records insertion order
        /// (0, 1, 2, ...) and Count holds the server's total of transactions in that group. The
        /// number of entries is the "loaded groups" figure.
        /// </summary>
        protected Dictionary<String, GroupingDetail> _groupCountDetails = new Dictionary<string, GroupingDetail>();
        /// <summary>
        /// Total number of groups reported by the last load result. It is compared with the loaded
        /// group count to decide whether the group paging button shows.
        /// </summary>
        protected long _groupCount;

        private bool _isActive;
        private AutomaticDispenserTransactionTreeItemViewModel _currentTransaction;
        private bool _isExecuting;
        /// <summary>
        /// The default grouping is GroupName. _selectedGroupByPropertyName has to stay in step with
        /// this option, and SetTransactionsGrouping keeps the two aligned.
        /// </summary>
        private AutomaticDispensersTransactionsGroupingType _currentGroupingOption = AutomaticDispensersTransactionsGroupingType.GroupName;
        private string _selectedGroupByPropertyName = GroupByGroupNamePropertyName;
        private ICollectionView _allTransactions;
        /// <summary>
        /// Maps each time-of-day column of the compliance-pack grid to its column index.
        /// CreateColumns rebuilds it, and row building and row details read it.
        /// </summary>
        private Dictionary<TimeSpan, int> _columnIndexes = new Dictionary<TimeSpan, int>();

        /// <summary>
        /// These strings name properties of the tree item view model. WPF's
        /// PropertyGroupDescription and SortDescription look properties up by name, so renaming a
        /// property there silently breaks grouping or sorting.
        /// </summary>
        private const string GroupByPatientNamePropertyName = "PatientName";
        private const string GroupByStartDatePropertyName = "StartDate";
        private const string GroupByGroupNamePropertyName = "GroupName";
        private const string GroupByDispenserTypePropertyName = "Dispenser";
        private const string GroupByWorkorderNumberPropertyName = "WorkOrderNumber";
        private const string GroupByWorkorderStatusPropertyName = "WorkOrderStatus";

        /// <summary>
        /// The value of these two flags carries no meaning. Flipping one raises PropertyChanged,
        /// which makes the bindings that depend on it re-evaluate group headers and the select-all
        /// box.
        /// </summary>
        private bool _refreshGroupNameProperty;
        private bool _refreshSelectAllProperty;
        /// <summary>
        /// Re-entrancy guard, set only for the duration of IsCheckedCallback.
        /// </summary>
        private bool _ignoreNextSelect;
        #endregion
        #region Delegates

        /// <summary>
        /// The view assigns these delegates so the view model can edit the grid's columns and its
        /// selection without referencing the control.
        /// </summary>
        public delegate void ClearTimeSpanColumnsEventHandler();
        public delegate void AddTimeSpanColumnEventHandler(TimeSpan ts, int index);
        public delegate int GetColumnCountEventHandler();
        public delegate void TrySelectFirstItemEventHandler();
        public delegate void TrySelectFirstItemOfGroupingEventHandler(string groupingName);

        #endregion

        #region Events

        /// <summary>
        /// Raised from RaiseTransactionsCountChanged, which runs at the end of each
        /// RefreshBindings.
        /// </summary>
        public event EventHandler TransactionsCountChanged;
        
        /// <summary>
        /// Set when a patient is chosen in search. If a load then returns no outputs while it is
        /// set, the callback clears it and reloads the full list.
        /// </summary>
        protected SearchResultOutputDataContract SelectedPatient;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the factories unresolved and wires every command. Send and confirm get CanExecute
        /// predicates, and the other commands have none.
        /// </summary>
        protected AutomaticDispenserTransactionViewModel(
            Func<ITransactionController> transactionControllerFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPatientModuleController> patientModuleControllerFactory,
            Func<ICompliancePackOutputHelper> compliancePackOutputHelper,
            string name)
            : base(name)
        {
            _searchViewModelFactory = this.GetViewModelFactory<IOutputSearchViewModel>();
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _patientModuleController = new Lazy<IPatientModuleController>(patientModuleControllerFactory);
            _compliancePackOutputHelper = new Lazy<ICompliancePackOutputHelper>(compliancePackOutputHelper);
            
            _selectAllTransactionsCommand = new DelegateCommand(() => SelectAll(true));
            _unselectAllTransactionsCommand = new DelegateCommand(() => SelectAll(false));
            _indeterminateSelectTransactionsCommand = new DelegateCommand(IndeterminateSelectAll);
            _selectTransactionGroupCommand = new DelegateCommand<object>(i => SelectAllInGroup(i, true));
            _unselectTransactionGroupCommand = new DelegateCommand<object>(i => SelectAllInGroup(i, false));
            _pagingCommand = new DelegateCommand<object>(PagingExecute);
            _groupPagingCommand = new DelegateCommand(GroupPagingExecute);
            _indeterminateTransactionGroupCommand = new DelegateCommand<object>(IndeterminateTransactionGroup);
            _startConsultationRxCommand = new DelegateCommand<long?>(StartConsultationRxCommandExecute);
            // WPF reevaluates these CanExecute predicates only when RaiseCanExecuteChanged is
            // called. That is why the code calls it after every change to activity, execution
            // state, checks or the collection.
            SendCompliancePackCommand = new DelegateCommand(SendCompliancePackCommandExecute, SendCompliancePackCommandCanExecute);
            ConfirmReceptionCommand = new DelegateCommand(ConfirmReceptionCommandExecute, ConfirmReceptionCommandCanExecute);
        }

        #endregion

        #region Implements Properties

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                // On a real change, the setter re-evaluates send, confirm and delete. On
                // activation it also tries to select the first item, if nothing is selected yet.
                if (value != _isActive)
                {
                    _isActive = value;
                    RaisePropertyChanged(() => IsActive);
                    SendCompliancePackCommand.RaiseCanExecuteChanged();
                    ConfirmReceptionCommand.RaiseCanExecuteChanged();
                    Raise(new RefreshDeleteCommandCanExecuteEvent(this));
                    HandleDefaultSelection();
                }
            }
        }

        /// <summary>
        /// Changed only through IsLoading, which also raises the properties that depend on it.
        /// </summary>
        public bool Loading { get; private set; }

        public AutomaticDispenserTransactionTreeItemViewModel CurrentTransaction
        {
            get
            {
                return _currentTransaction;
            }
            set
            {
                if (_currentTransaction != value)
                {
                    _currentTransaction = value;
                    RaisePropertyChanged(() => CurrentTransaction);
                    if (value != null)
                    {
                        // The details load asynchronously, and the grid is rebuilt in the details
                        // or recovery callback, not here.
                        PatientModuleController.GetCompliancePackOutputDetails(value.Transaction.UniqueId, GetCompliancePackOutputDetailsCallback);
                    }
                    else
                    {
                        // With no selection, clearing the details and the deleted services before
                        // the rebuild leaves the grid with only its fixed columns and no rows.
                        CompliancePackOutputDetails = null;
                        DeletedPrescriptionServices = null;
                        CreateProductOutputCompliancePacks();

                    }
                }
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// IsNoTransactionVisible and TransactionsAvailable are computed from Loading and the
        /// collection, so they are raised together with it.
        /// </summary>
        protected void IsLoading(bool isLoading)
        {
            Loading = isLoading;
            RaisePropertyChanged(() => Loading);
            RaisePropertyChanged(() => IsNoTransactionVisible);
            RaisePropertyChanged(() => TransactionsAvailable);
        }

        /// <summary>
        /// Selects the first item only when the view is active, nothing is selected and the list
        /// has items. The call goes through the UI thread because the delegate acts on the view.
        /// </summary>
        private void HandleDefaultSelection()
        {
            if (!IsActive || CurrentTransaction != null)
            {
                return;
            }

            if (TransactionTreeItemViewModelCollection == null || TransactionTreeItemViewModelCollection.Count == 0)
            {
                return;
            }

            if (TrySelectFirstItem != null)
            {
                Dispatcher.LaunchInUiThread(() => TrySelectFirstItem());
            }
        }

        /// <summary>
        /// Re-raises the bindings whose text depends on the active culture, such as the localized
        /// grouping names and the resource-based LoadedGroupCount label.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            RaisePropertyChanged(() => TransactionsGroupingTypes);
            RaisePropertyChanged(() => CurrentGroupingOption);
            RaisePropertyChanged(() => AllTransactions);
            RaisePropertyChanged(() => LoadedGroupCount);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Usually replaced with a new instance rather than edited;
        /// RemoveFromTransactionTreeItemViewModelCollection is the exception and removes items in
        /// place. Each new instance gets its own default collection view in AllTransactions.
        /// </summary>
        public ObservableConcurrentCollection<AutomaticDispenserTransactionTreeItemViewModel> TransactionTreeItemViewModelCollection { get; set; }
        

        /// <summary>
        /// Method that builds the Transaction Tree item colection
        /// </summary>
        /// <param name="items">The item collection that will be used to create the Tree Item List</param>
        protected void BuildAndValidateTransactionTreeItemViewModelCollection(List<AutomaticDispenserTransactionTreeItemViewModel> items)
        {
            // A null list returns without touching the collection. An empty list still goes
            // through validation, which replaces the collection with an empty one and refreshes
            // the bindings.
            if (items == null || !items.Any())
            {
                if (items != null)
                {
                    ValidateTransactionTreeItemViewModelCollectionCallBack(null, items);
                }
                return;
            }

            // Collects patient GUIDs only from Done outputs that have a patient id. Guid.Parse
            // throws FormatException on a non-GUID string, so these ids must be GUIDs. Distinct
            // runs after parsing, so "ABC...-1" and "abc...-1" count as one patient.
            var patientExternalIds = items
                .Where(i => i.Status == OutputStatus.Done && !String.IsNullOrEmpty(i.Transaction?.PatientExternalId))
                .Select(i => i.Transaction.PatientExternalId)
                .ToList()
                .ConvertAll(Guid.Parse)
                .Distinct()
                .ToArray();

            // When patients need checking, the unvalidated list is published at once and published
            // again once the profiles arrive. The screen therefore fills without waiting for the
            // profile call.
            if (patientExternalIds.Any())
            {
                TransactionTreeItemViewModelCollection = new ObservableConcurrentCollection<AutomaticDispenserTransactionTreeItemViewModel>(items);
                RefreshBindings();
                RaisePropertyChanged(() => TransactionTreeItemViewModelCollection);

                PatientModuleController.GetProfileByUniqueIds(
                    patientExternalIds,
                    (PatientDataContractCollection p) =>
                    {
                        ValidateTransactionTreeItemViewModelCollectionCallBack(p, items);
                    });
            }
            else
            {
                ValidateTransactionTreeItemViewModelCollectionCallBack(null, items);
            }
        }

        /// <summary>
        /// Recomputes validation flags only for Done items that have a patient id. Every other item
        /// keeps whatever QueueToDispenserValidationError it already had.
        /// </summary>
        private void ValidateTransactionTreeItemViewModelCollectionCallBack(PatientDataContractCollection patients, List<AutomaticDispenserTransactionTreeItemViewModel> items)
        {
            foreach (var item in  items.Where(i => i.Status == OutputStatus.Done && !String.IsNullOrEmpty(i.Transaction?.PatientExternalId)))
            {
                var validationErrors = QueueToDispenserValidationError.None;

                // Only the date parts are compared, in local time. A start date of yesterday 23:59
                // is flagged InvalidStartDate, while today 00:00 is not.
                if (item.Transaction?.StartDate != null && item.Transaction.StartDate.Value.Date < DateTime.Now.Date)
                {
                    validationErrors |= QueueToDispenserValidationError.InvalidStartDate;
                }

                if (patients == null)
                {
                    return;
                }

                // TryParse is used here, so an item whose id does not parse keeps only the date
                // flag.
                if (item.Transaction != null && Guid.TryParse(item.Transaction.PatientExternalId, out var patientUniqueId))
                {
                    // A patient missing from the returned profiles adds no patient flags.
                    var patient = patients.FirstOrDefault(p => p.UniqueId == patientUniqueId);

                    if (patient != null)
                    {
                        // The three status branches are exclusive, so at most one of
                        // DeceasedPatient, InactivePatient or DeletedPatient is set. Both Inactive
                        // and Unknown count as inactive.
                        if (patient.Status.State == TypeState.Deceased)
                        {
                            validationErrors |= QueueToDispenserValidationError.DeceasedPatient;
                        } 
                        else if (patient.Status.State == TypeState.Inactive || patient.Status.State == TypeState.Unknown)
                        {
                            validationErrors |= QueueToDispenserValidationError.InactivePatient;
                        }
                        else if (patient.Status.State == TypeState.Delete)
                        {
                            validationErrors |= QueueToDispenserValidationError.DeletedPatient;
                        }

                        // The group check uses the order's start date, and orders without a start
                        // date never get this flag. The "== true" turns a null PatientGroups into
                        // false.
                        if (patient.PatientGroups?.Any(pg => pg.Group != null && item.Transaction.StartDate.HasValue &&
                                                             Infrastructure.Common.Helpers.PatientGroupHelper.IsTemporarilyDeactivated(
                                                                 pg.DepartureDate, pg.ReturnDate,
                                                                 item.Transaction.StartDate.Value.Date)) == true)
                        {
                            validationErrors |= QueueToDispenserValidationError.TemporarilyDeactivatedFromGroupPatient;
                        }
                    }
                }

                // The flags are combined with OR, so one order can carry, for example, both
                // InvalidStartDate and DeceasedPatient.
                item.QueueToDispenserValidationError = validationErrors;
            }

            // Publishes a fresh instance, so the AllTransactions getter builds a new default view
            // and adds the group and sort descriptions to it again.
            TransactionTreeItemViewModelCollection = new ObservableConcurrentCollection<AutomaticDispenserTransactionTreeItemViewModel>(items);
            RefreshBindings();
            RaisePropertyChanged(() => TransactionTreeItemViewModelCollection);

            Raise(new RefreshDeleteCommandCanExecuteEvent(this));
            SendCompliancePackCommand.RaiseCanExecuteChanged();
            ConfirmReceptionCommand.RaiseCanExecuteChanged();

            HandleDefaultSelection();
        }

        /// <summary>
        /// Empty hook for derived classes; nothing in this class calls it.
        /// </summary>
        protected virtual void RefreshIsEnable()
        {
        }

        /// <summary>
        /// Shows checked and total counts, for example 3 checked of 10 gives "(3/10)". With no
        /// collection it shows "(0/0)".
        /// </summary>
        public string CheckedTransactionsCount
        {
            get
            {
                var total = 0;
                var checkedCount = 0;

                if (TransactionTreeItemViewModelCollection != null)
                {
                    total = TransactionTreeItemViewModelCollection.Count;
                    checkedCount = TransactionTreeItemViewModelCollection.Count(i => i.IsChecked);
                }
                
                return $"({checkedCount}/{total})";
            }
        }

        /// <summary>
        /// Counts grouping names recorded so far, including those whose Count has been decremented
        /// to zero by removals.
        /// </summary>
        private int GetLoadedGroupCount()
        {
            if (_groupCountDetails == null)
            {
                return 0;
            }

            return _groupCountDetails.Count();
        }

        /// <summary>
        /// Produces the resource label followed by loaded and total groups, for example "...: 4/12"
        /// after four groups are recorded out of twelve.
        /// </summary>
        public string LoadedGroupCount
        {
            get
            {
                return Resources.AutomaticDispenserTransactionViewModel.LoadedGroups + $": {GetLoadedGroupCount()}/{_groupCount}";
            }
        }

        public string TransactionsCount
        {
            get
            {
                // Falls back to "(0)" when no collection exists.
                return $"({(TransactionTreeItemViewModelCollection != null ? TransactionTreeItemViewModelCollection.Count.ToString() : "0")})";
            }
        }

        private void RaiseTransactionsCountChanged()
        {
            RaisePropertyChanged(() => TransactionsCount);

            if (TransactionsCountChanged != null)
            {
                TransactionsCountChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// True only when nothing is loading and the list is empty, so the "no transactions"
        /// message does not flash during a load.
        /// </summary>
        public bool IsNoTransactionVisible
        {
            get
            {
                return !TransactionsAvailable && !Loading;
            }
        }

        public bool TransactionsAvailable
        {
            get
            {
                return TransactionTreeItemViewModelCollection != null && TransactionTreeItemViewModelCollection.Any();
            }
        }
        #endregion

        #region Load, Clear and Refresh

        /// <summary>
        /// Resets the selection, the list, the patient filter and the search box on the UI thread,
        /// then re-raises the bindings and the delete state.
        /// </summary>
        private void Clear()
        {
            Dispatcher.LaunchInUiThread(() =>
            {
                CurrentTransaction = null;
                TransactionTreeItemViewModelCollection = null;
                SelectedPatient = null;
                OutputSearchViewModel.SetSearchStringValue(null);
                OutputSearchViewModel.ClearSearchResults();
            });

            RefreshBindings();
            Raise(new RefreshDeleteCommandCanExecuteEvent(this));
        }

        /// <summary>
        /// Switches the loading indicator on before resetting paging and starting a full,
        /// non-append load.
        /// </summary>
        private void Load()
        {
            IsLoading(true);

            ResetPaging();
            LoadAutomaticDispensersTransactions(false);
        }

        /// <summary>
        /// Raises every computed property that depends on the collection, the group totals or the
        /// checks, then notifies listeners of the count.
        /// </summary>
        protected void RefreshBindings()
        {
            RaisePropertyChanged(() => AllTransactions);
            RaisePropertyChanged(() => CurrentTransaction);
            RaisePropertyChanged(() => CheckedTransactionsCount);
            RaisePropertyChanged(() => LoadedGroupCount);
            RaisePropertyChanged(() => IsGroupPagingVisible);
            RaisePropertyChanged(() => IsAllTransactionsChecked);
            RaisePropertyChanged(() => CanSendToDispenser);
            RaisePropertyChanged(() => IsNoTransactionVisible);
            RaisePropertyChanged(() => TransactionsAvailable);

            RaiseTransactionsCountChanged();
        }

        /// <summary>
        /// Implemented by derived classes. LoadAutomaticDispensersTransactionsCallback takes the
        /// same append and groupingSelection values and acts on them.
        /// </summary>
        protected abstract void LoadAutomaticDispensersTransactions(bool append, string groupingSelection = null);

        public void LoadAutomaticDispensersTransactionsCallback(ReadDispenserOutputsResultDataContract result, bool append, string groupingSelection = null)
        {
            if (result == null)
            {
                return;
            }

            // An empty result while a patient is selected drops the patient filter and reloads
            // everything from the start. An empty result with no patient filter continues, and the
            // list is replaced with an empty one.
            if (result.Outputs == null || !result.Outputs.Any())
            {
                if (SelectedPatient != null)
                {
                    Dispatcher.LaunchInUiThread(() =>
                    {
                        ResetPaging();

                        SelectedPatient = null;
                        OutputSearchViewModel.SetSearchStringValue(null);
                        OutputSearchViewModel.ClearSearchResults();

                        LoadAutomaticDispensersTransactions(false);
                    });
                    return;
                }
            }

            // The group total is overwritten on every load. _groupCountDetails keeps accumulating
            // across append loads, and ResetPaging replaces it before fresh loads.
            _groupCount = result.GroupCount;

            if (_groupCountDetails == null)
            {
                _groupCountDetails = new Dictionary<string, GroupingDetail>();
            }

            UpdateGroupCountDetails(result);
            FillAutomaticDispensersTransactionsTreeView(result.Outputs, append);

            // Selection after a load happens only while active. A grouping selection (from
            // in-group paging) selects that group's first item, a full load selects the first
            // item, and a group-page append selects nothing.
            if (IsActive)
            {
                if (!String.IsNullOrEmpty(groupingSelection))
                {
                    TrySelectFirstItemOfGrouping(groupingSelection);
                }
                else if (!append)
                {
                    TrySelectFirstItem();
                }
            }

            IsLoading(false);
        }

        /// <summary>
        /// Each GroupCountDetails entry pairs a group number with its total. The grouping name
        /// comes from the first output with that number, wrapped in a callback-free tree item.
        /// Group numbers with no output in this batch are skipped. Example: empty map, entries
        /// (7,30) and (9,5), outputs named "Ward A" and "Ward B" give Ward A → Index 0, Count 30
        /// and Ward B → Index 1, Count 5.
        /// </summary>
        private void UpdateGroupCountDetails(ReadDispenserOutputsResultDataContract result)
        {
            if (result == null || result.GroupCountDetails == null || result.Outputs == null)
            {
                return;
            }

            foreach (var groupCountDetail in result.GroupCountDetails)
            {
                var output = result.Outputs.FirstOrDefault(o => o.GroupNum == groupCountDetail.Item1);

                if (output != null)
                {
                    var transaction = new AutomaticDispenserTransactionTreeItemViewModel(output, null, null);
                    var groupName = GetGroupingName(transaction);
                    if (_groupCountDetails.ContainsKey(groupName))
                    {
                        _groupCountDetails[groupName].Count = groupCountDetail.Item2;
                    }
                    else
                    {
                        _groupCountDetails.Add(groupName, new GroupingDetail { Index = _groupCountDetails.Count, Count = groupCountDetail.Item2 });
                    }
                }
            }
        }
        
        /// <summary>
        /// With append the new outputs are merged into the current list; otherwise they replace it.
        /// Both paths end in validation and publishing.
        /// </summary>
        protected void FillAutomaticDispensersTransactionsTreeView(IEnumerable<OutputDataContract> automaticDispensersTransactions, bool append)
        {
            if (automaticDispensersTransactions == null)
            {
                return;
            }

            // Materializes the outputs once, so the sequence is not enumerated again later.
            var automaticDispensersTransactionsList = automaticDispensersTransactions as List<OutputDataContract> ?? automaticDispensersTransactions.ToList();

            if (append)
            {
                AddToTransactionTreeItemViewModelCollection(automaticDispensersTransactionsList);
                return;
            }

            var newTransactionTreeItemViewModelCollection = BuildTransactionTreeItemViewModelCollection(automaticDispensersTransactionsList);
            
            if (newTransactionTreeItemViewModelCollection != null)
            {
                BuildAndValidateTransactionTreeItemViewModelCollection(newTransactionTreeItemViewModelCollection);
            }
        }
        
        /// <summary>
        /// Keeps the current items first and adds only new items whose OuputUniqueId is not already
        /// present, so an existing item wins over a duplicate. Nulls are excluded from the id list,
        /// so a new item with a null id is always added.
        /// </summary>
        private void AddToTransactionTreeItemViewModelCollection(IEnumerable<OutputDataContract> transactions)
        {
            var newTransactionTreeItemViewModelCollection = BuildTransactionTreeItemViewModelCollection(transactions);

            if (newTransactionTreeItemViewModelCollection == null || newTransactionTreeItemViewModelCollection.Count == 0)
            {
                return;
            }

            var finalTransactionTreeItemViewModelCollection = new List<AutomaticDispenserTransactionTreeItemViewModel>();

            if (TransactionTreeItemViewModelCollection != null && TransactionTreeItemViewModelCollection.Count > 0)
            {
                finalTransactionTreeItemViewModelCollection.AddRange(TransactionTreeItemViewModelCollection.ToList());
            }

            var outputUniqueIds = finalTransactionTreeItemViewModelCollection
                .Where(i => i.OuputUniqueId.HasValue)
                .Select(i => i.OuputUniqueId).ToList();
            var transactionsNotInList = newTransactionTreeItemViewModelCollection.Where(i => !outputUniqueIds.Contains(i.OuputUniqueId)).ToList();
            finalTransactionTreeItemViewModelCollection.AddRange(transactionsNotInList);
            
            BuildAndValidateTransactionTreeItemViewModelCollection(finalTransactionTreeItemViewModelCollection);
        }

        /// <summary>
        /// Removes matching items from the live collection, lowers each affected group's server
        /// total by one, and clears the selection if the selected item is gone.
        /// </summary>
        private void RemoveFromTransactionTreeItemViewModelCollection(IEnumerable<Guid> transactionOutputUniqueIds)
        {
            if (TransactionTreeItemViewModelCollection == null || TransactionTreeItemViewModelCollection.Count == 0)
            {
                return;
            }

            var outputUniqueIds = transactionOutputUniqueIds.ToList();
            var itemsToRemove = TransactionTreeItemViewModelCollection
                .Where(item => item.OuputUniqueId.HasValue && outputUniqueIds.Contains(item.OuputUniqueId.Value))
                .ToList();

            if (itemsToRemove.Count == 0)
            {
                return;
            }

            TransactionTreeItemViewModelCollection.RemoveRange(itemsToRemove);

            if (_groupCountDetails != null)
            {
                foreach (var itemToRemove in itemsToRemove)
                {
                    var groupName = GetGroupingName(itemToRemove);
                    if (_groupCountDetails.ContainsKey(groupName))
                    {
                        _groupCountDetails[groupName].Count--;
                    }
                }
            }
            
            // Compares by OuputUniqueId rather than by reference. If no remaining item carries the
            // selected id, the selection is cleared and HandleDefaultSelection picks the first
            // item again.
            if (CurrentTransaction != null && TransactionTreeItemViewModelCollection.All(item => item.OuputUniqueId != CurrentTransaction.OuputUniqueId))
            {
                CurrentTransaction = null;
                HandleDefaultSelection();
            }

            RefreshBindings();
            RaisePropertyChanged(() => TransactionTreeItemViewModelCollection);

            Raise(new RefreshDeleteCommandCanExecuteEvent(this));
            SendCompliancePackCommand.RaiseCanExecuteChanged();
            ConfirmReceptionCommand.RaiseCanExecuteChanged();
        }
        
        /// <summary>
        /// Every item receives IsCheckedCallback, so any checkbox change refreshes headers and
        /// commands. A null input returns null.
        /// </summary>
        private List<AutomaticDispenserTransactionTreeItemViewModel> BuildTransactionTreeItemViewModelCollection(IEnumerable<OutputDataContract> transactions)
        {
            return transactions?.Select(t => new AutomaticDispenserTransactionTreeItemViewModel(t, IsCheckedCallback, StartPatientConsultationCallback)).ToList();
        }
        
        /// <summary>
        /// Opens the given patient's file and clears the current patient before the consultation.
        /// </summary>
        private void StartPatientConsultationCallback(PatientDataContract patientDataContract)
        {
            WorkflowClientController.StartConsultationPatientFile(
                new ConsultationPatientFileParameter(patientDataContract.UniqueId, true, false, false, null,
                                                     null, null)
                    {
                        ConsultationPatient = patientDataContract, ClearPatientBeforeConsultation = true
                    });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Tri-state value for the select-all box: false when the list is empty or nothing is
        /// checked, true when all items are checked, null when only some are.
        /// </summary>
        public bool? IsAllTransactionsChecked
        {
            get
            {
                if (TransactionTreeItemViewModelCollection == null || !TransactionTreeItemViewModelCollection.Any())
                {
                    return false;
                }

                return IsCheckedTransactions(TransactionTreeItemViewModelCollection.ToList());
            }
        }

        public abstract bool IsEnabled { get; }
        public abstract bool CanSendToDispenser { get; }
        public abstract bool IsSendingToDispenser { get; }
        /// <summary>
        /// Set while a delete is in flight. IsEnabled and all three command states are re-raised
        /// with it.
        /// </summary>
        protected bool IsExecuting
        {
            get
            {
                return _isExecuting;
            }
            set
            {
                if (value == _isExecuting)
                    return;
                _isExecuting = value;
                RaisePropertyChanged(() => IsEnabled);
                RaisePropertyChanged(() => IsExecuting);
                SendCompliancePackCommand.RaiseCanExecuteChanged();
                ConfirmReceptionCommand.RaiseCanExecuteChanged();
                Raise(new RefreshDeleteCommandCanExecuteEvent(this));
            }
        }

        public DelegateCommand SendCompliancePackCommand { get; private set; }

        /// <summary>
        /// Sending requires all of the following: the view is active, IsEnabled, a dispenser is
        /// available, the user has the send role access, and at least one item is checked.
        /// </summary>
        private bool SendCompliancePackCommandCanExecute()
        {
            return
                IsActive &&
                IsEnabled && 
                CanSendToDispenser &&
                this.ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.SendCompliancePackToDispenser) &&
                TransactionTreeItemViewModelCollection != null && TransactionTreeItemViewModelCollection.Any(t => t.IsChecked);
        }

        protected virtual void SendCompliancePackCommandExecute()
        {

        }

        public abstract ObservableConcurrentCollection<EnumViewModel<AutomaticDispensersTransactionsGroupingType>> TransactionsGroupingTypes { get; }

        /// <summary>
        /// Unlike send and confirm, delete does not require IsActive.
        /// </summary>
        public bool DeleteCommandCanExecute()
        {
            return IsEnabled && TransactionTreeItemViewModelCollection != null &&
                   TransactionTreeItemViewModelCollection.Any(t => t.IsChecked);
        }

        /// <summary>
        /// Sends the distinct checked ids and keeps IsExecuting set until DeleteOutputCallback
        /// runs. That callback only clears IsExecuting, whatever isSuccess is.
        /// </summary>
        public void DeleteCommandExecute()
        {
            var selectedOuputs = GetSelectedOutputUniqueIds();

            if (!selectedOuputs.Any())
            {
                return;
            }

            IsExecuting = true;
            TransactionController.DeleteOutputs(selectedOuputs, DeleteOutputCallback);
        }

        private void DeleteOutputCallback(bool isSuccess)
        {
            IsExecuting = false;
        }

        /// <summary>
        /// Deduplicates by transaction id, so two checked items carrying the same transaction yield
        /// one id.
        /// </summary>
        protected List<Guid> GetSelectedOutputUniqueIds()
        {
            var result = new List<Guid>();

            foreach (var transaction in TransactionTreeItemViewModelCollection.Where(i => i.IsChecked && i.Transaction != null))
            {
                if (!result.Contains(transaction.Transaction.UniqueId))
                {
                    result.Add(transaction.Transaction.UniqueId);
                }
            }

            return result;
        }

        /// <summary>
        /// With includeReceivedOutputs false, Received and PartiallyReceived outputs are left out.
        /// Returns null when no collection exists and an empty list when nothing is checked.
        /// </summary>
        protected List<OutputDataContract> GetSelectedOutputs(bool includeReceivedOutputs = true)
        {
            if (TransactionTreeItemViewModelCollection == null)
            {
                return null;
            }

            return TransactionTreeItemViewModelCollection
                .Where(i => i.IsChecked && i.Transaction != null && (includeReceivedOutputs || (i.Status != OutputStatus.Received && i.Status != OutputStatus.PartiallyReceived)))
                .Select(item => item.Transaction)
                .ToList();
        }

        #endregion

        #region Commands

        public DelegateCommand<long?> StartConsultationRxCommand
        {
            get { return _startConsultationRxCommand; }
        }

        /// <summary>
        /// Needs a selected item whose patient id parses as a GUID. It looks up the last
        /// prescription service for the Tx number synchronously and opens only the prescription
        /// view, not the patient file.
        /// </summary>
        public void StartConsultationRxCommandExecute(long? txNumber)
        {
            if (CurrentTransaction == null || txNumber == null)
            {
                return;
            }

            if (Guid.TryParse(CurrentTransaction.Transaction.PatientExternalId, out var patientUniqueId))
            {
                var psi = TransactionController.GetLastPrescriptionServiceIdentifiersByTxNumber(txNumber.Value);

                if (psi == null)
                {
                    return;
                }

                WorkflowClientController.StartConsultationPatientFile(
                    new ConsultationPatientFileParameter(patientUniqueId, true, false, false)
                    {
                        ShowPatientFile = false, ShowPrescription = true, CheckPrescriptionService = false,
                        PrescriptionIdentifier = psi.PrescriptionRxUniqueId,
                        PrescriptionServiceUniqueId = psi.PrescriptionServiceUniqueId,
                        ConsultationPatient = new PatientDataContract()
                    });
            }
        }

        public DelegateCommand ConfirmReceptionCommand { get; private set; }

        /// <summary>
        /// Same rule as sending, without the dispenser and role checks.
        /// </summary>
        private bool ConfirmReceptionCommandCanExecute()
        {
            return
                IsActive &&
                IsEnabled &&
                TransactionTreeItemViewModelCollection != null &&
                TransactionTreeItemViewModelCollection.Any(t => t.IsChecked);
        }

        protected virtual void ConfirmReceptionCommandExecute()
        {
            
        }

        /// <summary>
        /// The order matters: the group-by property changes first, the view regroups, paging resets
        /// because the old group names and indexes belong to the previous grouping, and then a full
        /// reload starts.
        /// </summary>
        public AutomaticDispensersTransactionsGroupingType CurrentGroupingOption
        {
            get
            {
                return _currentGroupingOption;
            }
            set
            {
                if (_currentGroupingOption != value)
                {
                    _currentGroupingOption = value;
                    RaisePropertyChanged(() => CurrentGroupingOption);

                    SetTransactionsGrouping();
                    RaisePropertyChanged(() => AllTransactions);
                    ResetPaging();
                    LoadAutomaticDispensersTransactions(false);
                }
            }
        }

        /// <summary>
        /// Besides the cursors, this clears the group totals and details, so the first page
        /// afterward starts counting groups from scratch.
        /// </summary>
        private void ResetPaging()
        {
            _pagingStart = 1;
            _groupPagingStart = 1;
            _groupPagingCurrentSize = _groupPagingMaxSize;
            _groupCount = 0;

            _groupCountDetails = new Dictionary<string, GroupingDetail>();
        }

        /// <summary>
        /// An option not listed in the switch keeps the previous group-by property.
        /// </summary>
        private void SetTransactionsGrouping()
        {
            switch (CurrentGroupingOption)
            {
                case AutomaticDispensersTransactionsGroupingType.PatientName:
                    _selectedGroupByPropertyName = GroupByPatientNamePropertyName;
                    break;
                case AutomaticDispensersTransactionsGroupingType.StartDate:
                    _selectedGroupByPropertyName = GroupByStartDatePropertyName;
                    break;
                case AutomaticDispensersTransactionsGroupingType.GroupName:
                    _selectedGroupByPropertyName = GroupByGroupNamePropertyName;
                    break;
                case AutomaticDispensersTransactionsGroupingType.DispenserType:
                    _selectedGroupByPropertyName = GroupByDispenserTypePropertyName;
                    break;
                case AutomaticDispensersTransactionsGroupingType.WorkorderNumber:
                    _selectedGroupByPropertyName = GroupByWorkorderNumberPropertyName;
                    break;
                case AutomaticDispensersTransactionsGroupingType.WorkorderStatus:
                    _selectedGroupByPropertyName = GroupByWorkorderStatusPropertyName;
                    break;
            }
        }

        /// <summary>
        /// The default view is shared by each collection instance, so the Any checks stop repeated
        /// reads from stacking duplicate descriptions. Sorting is by the group property, then
        /// PatientName, then StartDate. When grouping by PatientName, the second check finds it
        /// already present, so the order ends up PatientName then StartDate.
        /// </summary>
        public ICollectionView AllTransactions
        {
            get
            {
                _allTransactions = null;
                if (TransactionTreeItemViewModelCollection != null)
                {
                    _allTransactions = CollectionViewSource.GetDefaultView(TransactionTreeItemViewModelCollection);

                    if (_allTransactions.GroupDescriptions != null &&
                        !_allTransactions.GroupDescriptions.Any(gd => gd is PropertyGroupDescription && ((PropertyGroupDescription)gd).PropertyName == _selectedGroupByPropertyName))
                    {
                        _allTransactions.GroupDescriptions.Add(
                            new PropertyGroupDescription(_selectedGroupByPropertyName));
                    }

                    if (_allTransactions.SortDescriptions != null)
                    {
                        if (!_allTransactions.SortDescriptions.Any(sd => sd.PropertyName == _selectedGroupByPropertyName))
                        {
                            _allTransactions.SortDescriptions.Add(
                                new SortDescription(_selectedGroupByPropertyName, ListSortDirection.Ascending));
                        }

                        if (!_allTransactions.SortDescriptions.Any(sd => sd.PropertyName == GroupByPatientNamePropertyName))
                        {
                            _allTransactions.SortDescriptions.Add(
                                new SortDescription(GroupByPatientNamePropertyName, ListSortDirection.Ascending));
                        }

                        if (!_allTransactions.SortDescriptions.Any(sd => sd.PropertyName == GroupByStartDatePropertyName))
                        {
                            _allTransactions.SortDescriptions.Add(
                                new SortDescription(GroupByStartDatePropertyName, ListSortDirection.Ascending));
                        }
                    }
                }

                return _allTransactions;
            }
        }

        #endregion

        #region Grouping

        #region Computation

        /// <summary>
        /// Returns the loaded items of one group, compared case-insensitively on the current
        /// grouping's property, so "ward a" matches "Ward A". Returns null for a non-string
        /// argument, no collection, or an unlisted option.
        /// </summary>
        private List<AutomaticDispenserTransactionTreeItemViewModel> ListByGroupingType(object groupingName)
        {
            if (TransactionTreeItemViewModelCollection == null)
            {
                return null;
            }

            var group = groupingName as string;
            if (group == null)
            {
                return null;
            }

            switch (CurrentGroupingOption)
            {
                case AutomaticDispensersTransactionsGroupingType.PatientName:
                    return TransactionTreeItemViewModelCollection
                        .Where(t => String.Equals(t.PatientName, group, StringComparison.InvariantCultureIgnoreCase))
                        .ToList();
                case AutomaticDispensersTransactionsGroupingType.StartDate:
                    return TransactionTreeItemViewModelCollection
                        .Where(t => String.Equals(t.StartDate, group, StringComparison.InvariantCultureIgnoreCase))
                        .ToList();
                case AutomaticDispensersTransactionsGroupingType.GroupName:
                    return TransactionTreeItemViewModelCollection
                        .Where(t => String.Equals(t.GroupName, group, StringComparison.InvariantCultureIgnoreCase))
                        .ToList();
                case AutomaticDispensersTransactionsGroupingType.DispenserType:
                    return TransactionTreeItemViewModelCollection
                        .Where(t => String.Equals(t.Dispenser, group, StringComparison.InvariantCultureIgnoreCase))
                        .ToList();
                case AutomaticDispensersTransactionsGroupingType.WorkorderNumber:
                    return TransactionTreeItemViewModelCollection
                        .Where(t => String.Equals(t.WorkOrderNumber, group, StringComparison.InvariantCultureIgnoreCase))
                        .ToList();
                case AutomaticDispensersTransactionsGroupingType.WorkorderStatus:
                    return TransactionTreeItemViewModelCollection
                        .Where(t => String.Equals(t.WorkOrderStatus, group, StringComparison.InvariantCultureIgnoreCase))
                        .ToList();
                default:
                    return null;
            }
        }

        /// <summary>
        /// An unknown grouping name yields index 0.
        /// </summary>
        private int GetGroupingIndex(String groupingName)
        {
            if (_groupCountDetails == null || !_groupCountDetails.ContainsKey(groupingName))
            {
                return 0;
            }

            return _groupCountDetails[groupingName].Index;
        }

        /// <summary>
        /// Returns the value of whichever property the current grouping uses, or an empty string
        /// for an unlisted option.
        /// </summary>
        public String GetGroupingName(AutomaticDispenserTransactionTreeItemViewModel item)
        {
            switch (CurrentGroupingOption)
            {
                case AutomaticDispensersTransactionsGroupingType.PatientName:
                    return item.PatientName;
                case AutomaticDispensersTransactionsGroupingType.StartDate:
                    return item.StartDate;
                case AutomaticDispensersTransactionsGroupingType.GroupName:
                    return item.GroupName;
                case AutomaticDispensersTransactionsGroupingType.DispenserType:
                    return item.Dispenser;
                case AutomaticDispensersTransactionsGroupingType.WorkorderNumber:
                    return item.WorkOrderNumber;
                case AutomaticDispensersTransactionsGroupingType.WorkorderStatus:
                    return item.WorkOrderStatus;
            }

            return String.Empty;
        }

        /// <summary>
        /// Takes the server total of the group of the list's first item, so the list is expected to
        /// hold a single group.
        /// </summary>
        private int GetGroupingSize(List<AutomaticDispenserTransactionTreeItemViewModel> list)
        {
            if (list == null || !list.Any())
            {
                return 0;
            }

            var groupingName = GetGroupingName(list.First());
            
            if (!_groupCountDetails.ContainsKey(groupingName))
            {
                return 0;
            }

            return _groupCountDetails[groupingName].Count;
        }

        /// <summary>
        /// Counts only the items of that group loaded so far, not the server total.
        /// </summary>
        private int GetGroupingCount(String groupingName)
        {
            var list = ListByGroupingType(groupingName);
            if (list != null)
            {
                return list.Count();
            }
            return 0;
        }

        /// <summary>
        /// Is the grouping paging button visible
        /// </summary>
        /// <param name="groupingName">The grouping name</param>
        /// <returns></returns>
        public bool IsPagingVisibleInGroup(object groupingName)
        {
            // The paging button shows when the server total exceeds the loaded items; for example
            // 30 on the server with 25 loaded shows it.
            var list = ListByGroupingType(groupingName);
            if (list == null || !list.Any())
            {
                return false;
            }
            return GetGroupingSize(list) > list.Count;
        }

        public bool IsGroupPagingVisible
        {
            get
            {
                // For example, 10 groups recorded out of 12 shows the group paging button.
                return GetLoadedGroupCount() < _groupCount;
            }
        }

        /// <summary>
        /// When the transaction group header is checked/unchecked (used to change SELECT ALL checkbox status)
        /// </summary>
        /// <param name="groupingName">The grouping name</param>
        /// <returns>The logical value</returns>
        public bool? IsCheckedTransactionGroup(object groupingName)
        {
            // Delegates to the same tri-state rule as select-all. An unknown group yields false.
            var list = ListByGroupingType(groupingName);
            if (list == null)
            {
                return false;
            }

            return IsCheckedTransactions(list);
        }

        /// <summary>
        /// An empty list has zero checked items and so returns false rather than true.
        /// </summary>
        private bool? IsCheckedTransactions(List<AutomaticDispenserTransactionTreeItemViewModel> list)
        {
            var checkedCount = list.Count(i => i.IsChecked);

            if (checkedCount == 0)
            {
                return false;
            }

            if (checkedCount == list.Count)
            {
                return true;
            }

            return null;
        }

        /// <summary>
        /// Counts within one group, for example "(2/5)" when two of five loaded items are checked.
        /// </summary>
        public string TransactionGroupCount(object groupingName)
        {
            var total = 0;
            var checkedCount = 0;
            var list = ListByGroupingType(groupingName);
            if (list != null)
            {
                total = list.Count;
                checkedCount = list.Count(i => i.IsChecked);
            }
            return $"({checkedCount}/{total})";
        }

        /// <summary>
        /// Shows loaded items against the server total, for example "... 25/30".
        /// </summary>
        public String LoadedTransactionGroupCount(object groupingName)
        {
            var total = 0;
            var list = ListByGroupingType(groupingName);
            if (list != null)
            {
                total = list.Count;
            }

            return Resources.AutomaticDispenserTransactionViewModel.LoadedTransactions + $" {total}/{GetGroupingSize(list)}";
        }

        #endregion

        #region Notification implementation for all row ckeckbox

        /// <summary>
        /// Each flip raises PropertyChanged so group header bindings reread their state.
        /// </summary>
        public bool RefreshGroupNameProperty
        {
            get
            {
                return _refreshGroupNameProperty;
            }
            set
            {
                if (value == _refreshGroupNameProperty)
                    return;
                _refreshGroupNameProperty = value;
                RaisePropertyChanged(() => RefreshGroupNameProperty);
            }
        }

        /// <summary>
        /// Also raises IsAllTransactionsChecked, so the select-all box updates along with it.
        /// </summary>
        public bool RefreshSelectAllProperty
        {
            get
            {
                return _refreshSelectAllProperty;
            }
            set
            {
                if (value == _refreshSelectAllProperty)
                    return;
                _refreshSelectAllProperty = value;
                RaisePropertyChanged(() => RefreshSelectAllProperty);
                RaisePropertyChanged(() => IsAllTransactionsChecked);
            }
        }

        #endregion

        #region Paging

        public DelegateCommand<Object> SelectTransactionGroupCommand
        {
            get { return _selectTransactionGroupCommand; }
        }

        public DelegateCommand<Object> UnselectTransactionGroupCommand
        {
            get { return _unselectTransactionGroupCommand; }
        }

        public DelegateCommand<Object> PagingCommand
        {
            get { return _pagingCommand; }
        }

        public DelegateCommand GroupPagingCommand
        {
            get { return _groupPagingCommand; }
        }

        /// <summary>
        /// Loads the next page of one group. With group Index 2 and 25 items loaded, it sets
        /// _pagingStart to 26, _groupPagingStart to 3 and the size to 1, then appends and selects
        /// that group's first item. A group with nothing loaded does nothing.
        /// </summary>
        protected void PagingExecute(object groupingName)
        {
            var index = GetGroupingIndex((String)groupingName);
            var count = GetGroupingCount((String)groupingName);

            if (count == 0)
            {
                return;
            }

            _pagingStart = count + 1;
            _groupPagingStart = index + 1;
            _groupPagingCurrentSize = 1;

            LoadAutomaticDispensersTransactions( true, (String)groupingName);
        }

        /// <summary>
        /// Loads the next block of groups from their first item. With 10 groups recorded, it
        /// requests up to 10 groups starting at group 11.
        /// </summary>
        protected void GroupPagingExecute()
        {
            if (_groupCountDetails == null)
            {
                return;
            }

            _pagingStart = 1;
            _groupPagingStart = _groupCountDetails.Count() + 1;
            _groupPagingCurrentSize = _groupPagingMaxSize;

            LoadAutomaticDispensersTransactions( true);
        }

        #endregion
        #region Select all transactions per group
        /// <summary>
        /// Ignored while IsCheckedCallback runs. Otherwise it sets every loaded item of the group
        /// to the given state.
        /// </summary>
        private void SelectAllInGroup(object groupingName, bool isChecked)
        {
            if (_ignoreNextSelect)
            {
                return;
            }

            var list = ListByGroupingType(groupingName);

            if (list == null)
            {
                return;
            }

            foreach (var transaction in list)
            {
                transaction.SetIsChecked(isChecked);
            }
        }

        public DelegateCommand<Object> IndeterminateTransactionGroupCommand
        {
            get { return _indeterminateTransactionGroupCommand; }
        }

        /// <summary>
        /// An indeterminate group header click unchecks the whole group, then refreshes the headers
        /// and commands.
        /// </summary>
        private void IndeterminateTransactionGroup(object groupingName)
        {
            if (_ignoreNextSelect)
            {
                return;
            }

            SelectAllInGroup(groupingName, false);
            IsCheckedCallback();
        }

        #endregion

        #region Select all transactions in all groups
        public DelegateCommand SelectAllTransactionsCommand
        {
            get { return _selectAllTransactionsCommand; }
        }

        public DelegateCommand UnselectAllTransactionsCommand
        {
            get { return _unselectAllTransactionsCommand; }
        }

        private void SelectAll(bool isChecked)
        {
            if (TransactionTreeItemViewModelCollection == null)
            {
                return;
            }

            foreach (var transaction in TransactionTreeItemViewModelCollection)
            {
                transaction.SetIsChecked(isChecked);
            }
        }

        public DelegateCommand IndeterminateSelectTransactionsCommand
        {
            get { return _indeterminateSelectTransactionsCommand; }
        }

        /// <summary>
        /// An indeterminate select-all click unchecks everything, then refreshes the headers and
        /// commands.
        /// </summary>
        private void IndeterminateSelectAll()
        {
            if (_ignoreNextSelect)
            {
                return;
            }

            SelectAll(false);
            IsCheckedCallback();
        }
        #endregion

        #region Checkbox checked callback

        /// <summary>
        /// While the guard is set, the group, select-all and indeterminate handlers return without
        /// acting, so checkbox updates caused by these notifications change no item. Flipping both
        /// toggles forces the header and select-all bindings to reread, and the commands are
        /// re-evaluated.
        /// </summary>
        private void IsCheckedCallback()
        {
            if (_ignoreNextSelect)
            {
                return;
            }

            _ignoreNextSelect = true;
            RefreshGroupNameProperty = !RefreshGroupNameProperty;
            RefreshSelectAllProperty = !RefreshSelectAllProperty;
            Raise(new RefreshDeleteCommandCanExecuteEvent(this));
            SendCompliancePackCommand.RaiseCanExecuteChanged();
            ConfirmReceptionCommand.RaiseCanExecuteChanged();
            _ignoreNextSelect = false;
        }

        #endregion

        #endregion

        #region COMPLIANCEPACK

        /// <summary>
        /// Assigned by the view. CreateColumns calls ClearTimeSpanColumns and GetColumnCount
        /// directly.
        /// </summary>
        public ClearTimeSpanColumnsEventHandler ClearTimeSpanColumns { get; set; }

        public AddTimeSpanColumnEventHandler AddTimeSpanColumn { get; set; }

        public GetColumnCountEventHandler GetColumnCount { get; set; }

        public TrySelectFirstItemEventHandler TrySelectFirstItem { get; set; }

        public TrySelectFirstItemOfGroupingEventHandler TrySelectFirstItemOfGrouping { get; set; }

        public ObservableCollection<ProductOutputCompliancePack> ProductOutputCompliancePacks { get; set; }

        private CompliancePackOutputDetailsDataContract CompliancePackOutputDetails { get; set; }

        private List<TxNumber> DeletedPrescriptionServices { get; set; }

        /// <summary>
        /// Stores the new details and drops the old deleted-service list. If the details have
        /// summaries, their Rx and Tx numbers are sent for recovery and the grid is built in that
        /// callback; otherwise the grid is built at once. Null details produce a grid with no rows.
        /// </summary>
        private void GetCompliancePackOutputDetailsCallback(CompliancePackOutputDetailsDataContract outputDetails)
        {
            DeletedPrescriptionServices = null;
            CompliancePackOutputDetails = outputDetails;

            if (outputDetails != null)
            {
                var deletedServices = outputDetails.OutputDetailSummaries.Select(s => new PrescriptionServiceIdentificationDataContract { RxNumber = s.RxNumber, TxNumber = s.TxNumber }).ToList();

                if (deletedServices.Any())
                {
                    PatientModuleController.RecoverDeletedPrescriptionServicesAsync(deletedServices, RecoverDeletedPrescriptionServicesCallback);
                    return;
                }
            }

            CreateProductOutputCompliancePacks();
        }

        /// <summary>
        /// The Tx numbers of services that could not be recovered are passed to row building. A
        /// null result gives a null list.
        /// </summary>
        private void RecoverDeletedPrescriptionServicesCallback(RecoverDeletedPrescriptionServicesResultDataContract result)
        {
            DeletedPrescriptionServices = result?.NotRecoverableServices?.Select(s => s.TxNumber).ToList();
            CreateProductOutputCompliancePacks();
        }

        /// <summary>
        /// Columns must be built before rows, because rows use _columnIndexes and the column count
        /// that CreateColumns sets up.
        /// </summary>
        public void CreateProductOutputCompliancePacks()
        {
            CreateColumns();
            CreateRows();
            RaisePropertyChanged(() => ProductOutputCompliancePacks);
        }

        /// <summary>
        /// New time columns follow the columns left after clearing. With 3 fixed columns and times
        /// 08:00 and 12:00, they get indexes 3 and 4. The ContainsKey check keeps the first index
        /// recorded for a time.
        /// </summary>
        public void CreateColumns()
        {
            ClearTimeSpanColumns();
            _columnIndexes = new Dictionary<TimeSpan, int>();

            var columnIndex = GetColumnCount();

            if (AddTimeSpanColumn == null)
            {
                return;
            }
            
            foreach (var column in CompliancePackOutputHelper.GetDistinctColumns(CompliancePackOutputDetails))
            {
                if (!_columnIndexes.ContainsKey(column))
                {
                    _columnIndexes.Add(column, columnIndex);
                }

                AddTimeSpanColumn(column, columnIndex++);
            }
        }

        /// <summary>
        /// Rows are built for the active culture and ordered by the summary's Rx number.
        /// </summary>
        public void CreateRows()
        {
            ProductOutputCompliancePacks = new ObservableCollection<ProductOutputCompliancePack>();

            foreach (var productOutputCompliancePack in CompliancePackOutputHelper.GetRows(CompliancePackOutputDetails, GetColumnCount(), _columnIndexes, this.ViewModelFactory.ApplicationContext.ActiveCultureName, DeletedPrescriptionServices).OrderBy(o => o.Summary.RxNumber))
            {
                ProductOutputCompliancePacks.Add(productOutputCompliancePack);
            }
        }

        public bool CanLoadRowDetails(ProductOutputCompliancePack productOutputCompliancePack)
        {
            return CompliancePackOutputHelper.CanLoadRowDetails(productOutputCompliancePack);
        }

        /// <summary>
        /// The start date and duration come from the currently loaded output, and are null if no
        /// details are loaded.
        /// </summary>
        public void LoadRowDetails(ProductOutputCompliancePack productOutputCompliancePack)
        {
            DateTime? startDate = CompliancePackOutputDetails?.Output?.StartDate;
            short? duration = (short?)CompliancePackOutputDetails?.Output?.Duration;

            CompliancePackOutputHelper.LoadRowDetails(productOutputCompliancePack, GetColumnCount(), _columnIndexes, startDate, duration);
        }

        #endregion

        #region NAVIGATION

        /// <summary>
        /// Accepts Load and Workflow requests; Release and anything else are refused.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Load:
                case NavigationRequestType.Workflow:
                    return true;
                case NavigationRequestType.Release:
                default:
                    return false;
            }
        }

        /// <summary>
        /// A Load request either activates and loads, or deactivates and clears, depending on its
        /// flag. Workflow keys are handled independently, and the result is true if any of them was
        /// present. A Load always returns false.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var result = false;
            switch (requestType)
            {
                case NavigationRequestType.Load:
                    if ((bool)parameterCollection["TransactionNavigateLoadParameter"])
                    {
                        IsActive = (bool)parameterCollection["TransactionNavigateIsActiveParameter"];
                        Load();
                    }
                    else
                    {
                        IsActive = false;
                        Clear();
                    }
                    break;
                case NavigationRequestType.Workflow:
                    if (parameterCollection.ContainsKey("TransactionWorkflowEndParameter"))
                    {
                        OnTransactionWorkflowEnd((Guid)parameterCollection["TransactionWorkflowEndParameter"]);
                        result = true;
                    }
                    if (parameterCollection.ContainsKey("TransactionStatusAvailableParameter"))
                    {
                        OnTransactionStatusAvailable(
                            (DispenserOutputStatusDataContract[])
                            parameterCollection["TransactionStatusAvailableParameter"]);
                        result = true;
                    }
                    if (parameterCollection.ContainsKey("TransactionWorkflowStartParameter"))
                    {
                        OnTransactionWorkflowStart((IWorkflowDataContext)parameterCollection["TransactionWorkflowStartParameter"]);
                        result = true;
                    }
                    break;
                case NavigationRequestType.Release:
                    break;
            }
            return new NavigationResult(result);
        }

        /// <summary>
        /// Virtual hooks for workflow end and start, with no behavior in this class.
        /// </summary>
        protected virtual bool OnTransactionWorkflowEnd(Guid workflowInstanceId)
        {
            return false;
        }

        protected virtual void OnTransactionWorkflowStart(IWorkflowDataContext currentMasterWorkflow)
        {
        }

        #region PartialReception

        private void OnTransactionStatusAvailable(DispenserOutputStatusDataContract[] dispenserOutputStatuses)
        {
            _transactionStatusAvailableQueue.Enqueue(new Action(() =>
            {
                // Reads the current state of each distinct output. Outputs whose status the screen
                // displays are added or updated, and the rest are removed. For example, an output
                // that becomes a status outside DisplayedStatuses disappears from the list.
                var outputUniqueIds = dispenserOutputStatuses.Select(t => t.OutputUniqueId).Distinct().ToList();
                var allOutputs = TransactionController.ReadOutputs(outputUniqueIds);

                var outputsToAddOrUpdate = allOutputs.Where(s => DisplayedStatuses.Contains(s.Status)).ToList();
                
                if (outputsToAddOrUpdate.Count > 0)
                {
                    AddOrUpdateTransactionItems(outputsToAddOrUpdate);
                }

                var outputsToRemove = allOutputs.Where(s => !DisplayedStatuses.Contains(s.Status))
                    .ToList();

                if (outputsToRemove.Count > 0)
                {
                    RemoveTransactionItems(outputsToRemove);
                }
            }));
        }

        /// <summary>
        /// Also handed to the search view model, so search results cover the same statuses as the
        /// list.
        /// </summary>
        protected abstract OutputStatus[] DisplayedStatuses { get; }
        
        /// <summary>
        /// Updates the status of items already present in place and merges the new ones. If all
        /// outputs already existed, it rebuilds from the current list so validation runs again
        /// against the new statuses.
        /// </summary>
        private void AddOrUpdateTransactionItems(List<OutputDataContract> outputs)
        {
            if (TransactionTreeItemViewModelCollection == null)
            {
                TransactionTreeItemViewModelCollection = new ObservableConcurrentCollection<AutomaticDispenserTransactionTreeItemViewModel>();
            }

            var transactionsNotInList = new List<OutputDataContract>();

            foreach (var output in outputs)
            {
                var existingItem = TransactionTreeItemViewModelCollection.SingleOrDefault(t => t.OuputUniqueId == output.UniqueId);
                if (existingItem != null)
                {
                    existingItem.Status = output.Status;
                }
                else
                {
                    transactionsNotInList.Add(output);
                }
            }

            if (transactionsNotInList.Count > 0)
            {
                AddToTransactionTreeItemViewModelCollection(transactionsNotInList);
            }
            else
            {
                var newTransactionTreeItemViewModelCollection = TransactionTreeItemViewModelCollection.ToList();
                BuildAndValidateTransactionTreeItemViewModelCollection(newTransactionTreeItemViewModelCollection);
            }
        }
        
        /// <summary>
        /// Treats two items as equal when their patient external ids match case-insensitively.
        /// Hashing the lower-cased id keeps equal items in the same bucket.
        /// </summary>
        internal class ViewModelComparer : IEqualityComparer<AutomaticDispenserTransactionTreeItemViewModel>
        {
            public bool Equals(AutomaticDispenserTransactionTreeItemViewModel x, AutomaticDispenserTransactionTreeItemViewModel y)
            {
                return x.Transaction.PatientExternalId.Equals(y.Transaction.PatientExternalId, StringComparison.InvariantCultureIgnoreCase);
            }

            public int GetHashCode(AutomaticDispenserTransactionTreeItemViewModel obj)
            {
                return obj.Transaction.PatientExternalId.ToLower().GetHashCode();
            }
        }

        /// <summary>
        /// Per-group record: Index is the order in which the group was first seen, and Count is the
        /// server's total of items in it.
        /// </summary>
        public class GroupingDetail
        {
            public int Index { get; set; }

            public int Count { get; set; }
        }

        /// <summary>
        /// Converts outputs to their ids for in-place removal.
        /// </summary>
        private void RemoveTransactionItems(List<OutputDataContract> outputs)
        {
            var uniqueIdsToRemove = outputs.Select(o => o.UniqueId).ToList();
            RemoveFromTransactionTreeItemViewModelCollection(uniqueIdsToRemove);
        }

        /// <summary>
        /// Handles the selection change from the search control.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Arguments containing the new choice.</param>
        protected virtual void OnSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // Fills the search box with "Last First date", stores the chosen patient and reloads
            // from the first page.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            var patientResult = (SearchResultOutputDataContract)e.Choice.Value;
            if (patientResult != null)
            {
                OutputSearchViewModel.SetSearchStringValue(patientResult.PatientLastName + " " + patientResult.PatientFirstName + " " + (patientResult.BirthDate.HasValue ? patientResult.BirthDate.Value.ToShortDateString() : string.Empty));
                SelectedPatient = patientResult;
                
                ResetPaging();
                LoadAutomaticDispensersTransactions(false);
            }
        }
        
        /// <summary>
        /// Any typing drops the patient filter, but only emptying the box triggers a full reload.
        /// </summary>
        protected void OnSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            SelectedPatient = null;

            if (String.IsNullOrEmpty(e.NewValue))
            {
                ResetPaging();
                LoadAutomaticDispensersTransactions(false);
            }
        }

        #endregion

        #endregion

        #region Search
        /// <summary>
        /// gets the search view model.
        /// </summary>
        public IOutputSearchViewModel OutputSearchViewModel
        {
            get
            {
                // IsValueCreated is false only before the first read, so the handlers are
                // subscribed and the statuses set exactly once.
                if (!this._searchViewModelFactory.IsValueCreated)
                {
                    this._searchViewModelFactory.Value.SearchResultChosenEvent += OnSearchSelectionEvent;
                    this._searchViewModelFactory.Value.SearchStringChangingEvent += OnSearchStringChangingEvent;
                    this._searchViewModelFactory.Value.SearchedOutputStatuses = this.DisplayedStatuses;
                }

                return this._searchViewModelFactory.Value;
            }

        }
        #endregion

        /// <summary>
        /// Each controller is resolved from its factory on first use and reused afterward.
        /// </summary>
        protected ITransactionController TransactionController => _transactionController.Value;

        protected IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        protected IPatientModuleController PatientModuleController => _patientModuleController.Value;

        public ICompliancePackOutputHelper CompliancePackOutputHelper => _compliancePackOutputHelper.Value;
    }
}
