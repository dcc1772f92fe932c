/*
 * A base view model that lists pending prescription transactions as tree items, tracks their check
 * state to enable Execute and Manage, and starts a batch workflow for the checked ones while
 * deleting their detail transactions. It also follows group batch workflows through proxy events:
 * OnInitializeDataContext sets CurrentContext, while stash, cancel and complete events clear it.
 * On each change it drives a group batch progression view model through RequestNavigate calls with
 * named parameters. Progress values from that view model are written back into the context's
 * "Group.GroupBatchWorkflowStateChangedRequest" request data. Subclasses supply SubWorkflowType
 * and SubTransactionCategory, which decide whether a pending consult workflow blocks execution and
 * whether the current group batch belongs to this view. Workflow handlers and the CurrentContext
 * setter take the same _currentContextLoad lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Argument;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Interface.Transaction;
using Infrastructure.Workflow.Client.Interface.Group;
using Infrastructure.Workflow.Client.Proxy.Prescription;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Container.Event.Prescription;
using static Pharmacy.Presentation.Container.Event.Prescription.GroupBatchProgressionEvent;
using Pharmacy.Presentation.Container.Event.Transaction;
using Pharmacy.Presentation.Container.Event.Transaction.Argument;
using static Pharmacy.Presentation.Container.Event.Transaction.BaseTransactionViewModelEvent;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using System.Collections.ObjectModel;
using CommonServiceLocator;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Workflow.Event;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public abstract class PrescriptionTransactionViewModel : BaseTransactionViewModel<IEnumerable<ScheduledTransactionSearchResultDataContract>, PrescriptionTransactionTreeItemViewModel>, IPrescriptionTransactionViewModel
    {
        /// <summary>
        /// Set only while ClearChecked unchecks items; RefreshCommand reads it so the selected
        /// transaction is kept during that loop.
        /// </summary>
        protected bool IsClearCheckedInProgress;

        #region Private Fields

        /// <summary>
        /// Compared, together with SubTransactionCategory, against the workflow list in
        /// IsPendingWorkflow and against the context's "SubWorkflowTypeParam" request data in
        /// IsSlaveWorkflow.
        /// </summary>
        protected abstract WorkflowType SubWorkflowType { get; }
        protected abstract TransactionCategory SubTransactionCategory { get; }
        private readonly IGroupBatchTransactionWorkflowProxy _groupBatchTransactionWorkflowProxy;
        /// <summary>
        /// Created on first read of GroupBatchProgressionViewModel, which also attaches this view
        /// model's handlers to its events at that moment.
        /// </summary>
        private readonly Lazy<IGroupBatchProgressionViewModel> _groupBatchProgressionViewModel;
        /// <summary>
        /// Cache of patient data sent to the progression view model. LoadPendingTransactions resets
        /// it to null, and GroupPatientsLoaded rebuilds it once from the next list.
        /// </summary>
        private List<GroupPatientDetailsDataContract> _groupPatientDetails;
        #endregion

        #region Constructor.
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly IConsultTransactionGroupWorkflowProxy _consultTransactionGroupWorkflowProxy;
   
        /// <summary>
        /// The main group batch proxy feeds the full workflow handlers. The consult group proxy
        /// only triggers re-notification of IsPendingWorkflow.
        /// </summary>
        protected PrescriptionTransactionViewModel(string name, Func<ITransactionController> transactionControllerFactory, TransactionSection transactionSection, IGroupBatchTransactionWorkflowProxy groupBatchTransactionWorkflowProxy, Func<IWorkflowClientController> workflowClientController, IConsultTransactionGroupWorkflowProxy  consultTransactionGroupWorkflowProxy)
            : base(name, transactionControllerFactory, transactionSection)
        {
            // DelegateCommand asks CanExecutePendingTransactions again only when
            // PartialRefreshCommand calls RaiseCanExecuteChanged.
            ExecuteCommand = new DelegateCommand(ExecutePendingTransactions, CanExecutePendingTransactions);
            ManageCommand = new DelegateCommand(ManagePendingTransactions, CanManagePendingTransactions);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientController);
            _groupBatchTransactionWorkflowProxy = groupBatchTransactionWorkflowProxy;
            SubscribeToEvent(_groupBatchTransactionWorkflowProxy);
            _consultTransactionGroupWorkflowProxy = consultTransactionGroupWorkflowProxy;
            SubscribeToSubEvent(_consultTransactionGroupWorkflowProxy);
            // Reading WorkflowClientController here creates the controller during construction, so
            // the Lazy wrapper defers it no further than this line. A deleted workflow can change
            // whether a consult group is still pending, so IsPendingWorkflow is re-announced.
            WorkflowClientController.OnWorkflowDeleted.Event += (sender, e) => RaisePropertyChanged(() => IsPendingWorkflow);
            _groupBatchProgressionViewModel = GetViewModelFactory<IGroupBatchProgressionViewModel>();
        }
        #endregion

        #region Command
        /// <summary>
        /// Command for executing remaining transaction process before dispensing.
        /// </summary>
        public DelegateCommand ExecuteCommand { get; private set; }

        /// <summary>
        /// Opens the manage view for the checked transactions. Its CanExecute is
        /// CanManagePendingTransactions.
        /// </summary>
        public DelegateCommand ManageCommand { get; private set; }
        #endregion

        #region Control Properties

        public bool LoadingDetail { get; set; }

        /// <summary>
        /// Passed to each selected tree item as its LoadingAction, so a detail load in the item
        /// toggles LoadingDetail and notifies the view.
        /// </summary>
        protected void IsLoadingDetail(bool isLoading)
        {
            LoadingDetail = isLoading;
            RaisePropertyChanged(() => LoadingDetail);
        }

        /// <summary>
        /// IsValueCreated is tested before Value is read, so the three subscriptions are attached
        /// exactly once. The first Subscribe call creates the instance, and later reads skip the
        /// block. The handlers copy progress and grouping state into the current context's request
        /// data.
        /// </summary>
        public IGroupBatchProgressionViewModel GroupBatchProgressionViewModel
        {
            get
            {
                if (!_groupBatchProgressionViewModel.IsValueCreated)
                {
                    Subscribe<ProgressBarCompleted>((IViewModel)_groupBatchProgressionViewModel.Value, SetProgressBarCompletedStateInStash);
                    Subscribe<ProgressBarIncompletedCount>((IViewModel)_groupBatchProgressionViewModel.Value, SetProgressBarIncompletedCountStateInStash);
                    Subscribe<GroupingOpenState>((IViewModel)_groupBatchProgressionViewModel.Value, SetGroupingOpenStateInStash);
                }
                return _groupBatchProgressionViewModel.Value;
            }
        }

        /// <summary>
        /// Assigned the group batch proxy when a group batch workflow is created or initialized.
        /// OnStash clears CurrentContext only while it is non-null.
        /// </summary>
        internal IGroupBatchWorkflowProxyBase CurrentGroupBatchWorkflowProxy { get; set; }

        internal IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// Hook that runs at the end of LoadPendingTransactionsCallback, after the list is refilled
        /// and the count notified.
        /// </summary>
        protected virtual void PendingTransactionLoaded()
        {
        }

        /// <summary>
        /// Any check change re-evaluates both commands and refreshes the select-all and count
        /// bindings.
        /// </summary>
        protected virtual void OnTreeItemCheckStateChanged(object sender, EventArgs eventArgs)
        {
            PartialRefreshCommand();
        }
        #endregion

        #region Load Pending Transaction
        /// <summary>
        /// True while the workflow list holds a consult transaction group of this view's
        /// sub-workflow type and category. It is recomputed on every read, and re-announced on
        /// consult proxy events, workflow deletion and CurrentContext changes.
        /// </summary>
        public bool IsPendingWorkflow
        {
            get { return WorkflowClientController.IsConsultTransactionGroupExistInWorkflowList(SubWorkflowType, SubTransactionCategory); }
        }

        protected override void FillTransactionTreeView(IEnumerable<ScheduledTransactionSearchResultDataContract> transactions)
        {


            // A null list adds nothing and leaves PendingTransactions as it is.
            if (transactions == null)
            {
                return;
            }

            foreach (var transaction in transactions)
            {
                // The overrides give each resolved tree item this search result and the current
                // transaction controller, instead of whatever the container would inject.
                var treeItem = ViewModelFactory.ViewModelContainer.Resolve<PrescriptionTransactionTreeItemViewModel>(
                    new DependencyOverride<ScheduledTransactionSearchResultDataContract>(transaction),
                    new DependencyOverride<ITransactionController>(TransactionController)
                    );

                    treeItem.ItemChecked += OnTreeItemCheckStateChanged;
                    treeItem.ItemLoaded += OnTreeItemItemLoaded;
                    // This subscription is removed by UnsubscribeTreeItem in
                    // LoadPendingTransactionsCallback before the next reload.
                    Subscribe<DisTransactionOpenConsultPatientEvent>(treeItem, OnDisTransactionOpenConsultPatientEvent);

                PendingTransactions.Add(treeItem);
            }
        }
        #endregion

        #region Public Pending Transaction Methods
        protected override void StartExecuteTransactionWorkflow(IEnumerable<ScheduledTransactionSearchResultDataContract> transactions)
        {
            // ToList copies the sequence into a list, so the event carries a fixed set even if the
            // caller's sequence changes.
            Raise(new StartBatchTransactionWorkflowEvent(this, transactions.ToList()));
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Hook for subclasses. By default a tree item's request to open a consult patient is
        /// ignored.
        /// </summary>
        protected virtual void OnDisTransactionOpenConsultPatientEvent(DisTransactionOpenConsultPatientEvent obj)
        {
        }


        /// <summary>
        /// A tree item finished loading its details, so the detail list and count bound to the
        /// selection are re-read.
        /// </summary>
        protected void OnTreeItemItemLoaded(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => SelectedPrescriptionTransactions);
            RaisePropertyChanged(() => SelectedPrescriptionTransactionsCount);
        }
        #endregion

        #region Load Pending Transactions Callback

        /// <summary>
        /// Only drops the cached group patient details, so GroupPatientsLoaded rebuilds them from
        /// the next list. This override does not call the base implementation.
        /// </summary>
        public override void LoadPendingTransactions()
        {
            _groupPatientDetails = null;
        }

        public override void LoadPendingTransactionsCallback(IEnumerable<ScheduledTransactionSearchResultDataContract> transactions)
        {

            // Detaches the consult-patient event from the current items before the base reload
            // replaces the list.
            PendingTransactions.ForEach(UnsubscribeTreeItem);


            base.LoadPendingTransactionsCallback(transactions);
            // Announced after the base reload, since the selected item's detail count may differ
            // in the new list.
            RaisePropertyChanged(() => SelectedPrescriptionTransactionsCount);
            PendingTransactionLoaded();
        }
        #endregion

        #region RefreshCommand

        /// <summary>
        /// Clears the selection on refresh unless ClearChecked is running. In that case the user's
        /// selected row stays open while only the check boxes are cleared.
        /// </summary>
        protected override void RefreshCommand()
        {
            PartialRefreshCommand();

            if (SelectedPrescriptionTransaction != null && !IsClearCheckedInProgress)
                SelectedPrescriptionTransaction = null;
        }

        protected virtual void PartialRefreshCommand()
        {
            ExecuteCommand.RaiseCanExecuteChanged();
            ManageCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => SelectAllChecked);
            RaisePropertyChanged(() => SelectAllEnabled);
            RaisePropertyChanged(() => CheckedCount);
            // Passes the same CanExecute answer the button uses to outside listeners, so both
            // agree after every refresh.
            Raise(new RefreshCanExecuteEvent(this, ExecuteCommand.CanExecute()));
        }
        #endregion

        #region Execute Transaction

        /// <summary>
        /// Can only execute if a transaction has been checked, the user has right access and no pending workflow exists.
        /// </summary>
        /// <returns>True if there is a checked transaction, the active user can take action and no pending workflow exists</returns>
        protected virtual bool CanExecutePendingTransactions()
        {

            // For example, with an authorized user and three items of which one is checked, this
            // returns true unless a consult workflow of this type is pending. With nothing checked
            // it returns false without querying the workflow list.
            if (ActiveUserCanTakeAction && PendingTransactions.Any(trx => trx.Checked))
            {
                return !IsPendingWorkflow;
            }

            return false;

        }

        /// <summary>
        /// Execute the remaining steps on each selected transaction in the list of pending transactions.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecutePendingTransactions()
        {
            // Results are gathered first because the workflow start and the delete query both work
            // from this list.
            var checkedTransactions = new List<ScheduledTransactionSearchResultDataContract>();
            foreach (var checkedViewModel in PendingTransactions.Where(trx => trx.Checked))
            {
                checkedTransactions.Add(checkedViewModel.Result);
                // Items are unchecked while they are collected, so the delete query below picks
                // them out by their collected results, not by Checked.
                checkedViewModel.Checked = false;
            }

            // The batch workflow is started before the detail transactions are deleted.
            StartExecuteTransactionWorkflow(checkedTransactions);

            // Selects the detail transactions of the tree items collected above. The filter is
            // applied twice, with the same result as once.
            var deleteTransactions =(from transactionTreeItem in PendingTransactions from transactionDetailTreeItem in transactionTreeItem.TransactionDetailTreeItems where checkedTransactions.Contains(transactionTreeItem.Result) select new { transactionTreeItem, transactionDetailTreeItem } into a where checkedTransactions.Contains(a.transactionTreeItem.Result) select a.transactionDetailTreeItem.Transaction.ToDataContractBase()).ToList();
            // Deletes the detail transactions of every collected item in one controller call.
            TransactionController.DeleteTransactions(deleteTransactions);
            // Closes the manage view and asks the listener to reload the list.
            Raise(new ManageTransactionEvent(this, new ManageTransactionArgument { IsOpen = false, RefreshList=true }));
        }
        #endregion

        #region Manage Transactions

        /// <summary>
        /// Can only manage if a transaction has been checked and the user has right access.
        /// </summary>
        /// <returns>True if there is a checked transaction and the active user can take action</returns>
        protected bool CanManagePendingTransactions()
        {
            // Same test as CanExecutePendingTransactions but without the pending workflow check,
            // so Manage stays available while a consult workflow is pending.
            return ActiveUserCanTakeAction && PendingTransactions.Any(trx => trx.Checked);
        }

        /// <summary>
        /// Manage the current list of checked transactions in the list of pending transactions.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ManagePendingTransactions()
        {
            // Unlike ExecutePendingTransactions, the items stay checked here.
            var transactions = (from trx in PendingTransactions where trx.Checked select trx into pendingTransactionViewModel select pendingTransactionViewModel.Result).ToList();

            Raise(new ManageTransactionEvent(this, new ManageTransactionArgument { IsOpen = true, TransactionSearchResults = transactions}));
        }

        #endregion

        #region Check/selected All
        /// <summary>
        /// Each unchecked item may raise ItemChecked and refresh commands. The flag tells
        /// RefreshCommand to keep the selection meanwhile.
        /// </summary>
        public void ClearChecked()
        {
            IsClearCheckedInProgress = true;
            foreach (var transaction in PendingTransactions.Where(trx => trx.Checked))
                transaction.Checked = false;
            IsClearCheckedInProgress = false;
           
        }
        /// <summary>
        /// Select-all is usable only when at least one item is enabled. An empty list gives false.
        /// </summary>
        public virtual bool SelectAllEnabled
        {
            get
            {
                return PendingTransactions.Any(trx => !trx.IsDisabled);
            }
        }

        /// <summary>
        /// Disabled items count as satisfied. For example, with A disabled, B checked and C
        /// unchecked this is false, and checking C makes it true. An empty list, or one where every
        /// item is disabled, gives false.
        /// </summary>
        public virtual bool SelectAllChecked
        {
            
            get
            {
                if (PendingTransactions.Any(trx => !trx.IsDisabled))
                {
                    return PendingTransactions.All(trx => trx.IsDisabled || trx.Checked);
                }
                return false;
            }
            set
            {
                // Setting select-all changes only enabled items. Disabled items keep whatever
                // check state they had.
                PendingTransactions.ForEach(trx => { if (!trx.IsDisabled) { trx.Checked = value; } });
            }
        }

        /// <summary>
        /// Counts checked items including disabled ones, so it can differ from what
        /// SelectAllChecked considers.
        /// </summary>
        public virtual int CheckedCount
        {
            get
            {
                if (!PendingTransactions.Any())
                {
                    return 0;
                }
                return PendingTransactions.Count(trx => trx.Checked); 
            }
        }

        #endregion

        #region Selected Transaction

        private PrescriptionTransactionTreeItemViewModel _selectedPrescriptionTransaction;
        /// <summary>
        /// Equal values are ignored. A group tree item cannot be selected and clears the selection
        /// instead. Any other non-null item gets the loading callback and starts loading its
        /// details. All three selection bindings are notified after a change.
        /// </summary>
        public PrescriptionTransactionTreeItemViewModel SelectedPrescriptionTransaction
        {
            get
            {
                return _selectedPrescriptionTransaction;
            }
            set
            {
                if (Equals(value, _selectedPrescriptionTransaction))
                {
                    return;
                }
                // Setting a group item while nothing is selected still stores null and raises the
                // three notifications, because the equality test compared the group item, not
                // null.
                if (value is PrescriptionTransactionGroupTreeItemViewModel)
                {
                    _selectedPrescriptionTransaction = null;
                }
                else
                {
                    _selectedPrescriptionTransaction = value;

                    if (_selectedPrescriptionTransaction != null)
                    {
                        // The callback is set before LoadDetail so the item can report loading
                        // state from the start of that load.
                        _selectedPrescriptionTransaction.LoadingAction = LoadingAction;
                        _selectedPrescriptionTransaction.LoadDetail();
                    }
                }
                RaisePropertyChanged(() => SelectedPrescriptionTransaction);
                RaisePropertyChanged(() => SelectedPrescriptionTransactions);
                RaisePropertyChanged(() => SelectedPrescriptionTransactionsCount);
            }
        }


        private void LoadingAction(bool loading)
        {
            IsLoadingDetail(loading);
        }

        /// <summary>
        /// Null when nothing is selected; otherwise the live detail collection of the selected
        /// item.
        /// </summary>
        public ObservableCollection<TransactionDetailTreeItemViewModel> SelectedPrescriptionTransactions
        {
            get
            {
                if (_selectedPrescriptionTransaction != null)
                {
                    return _selectedPrescriptionTransaction.TransactionDetailTreeItems;
                }
                return null;
            }

        }

        /// <summary>
        /// Zero when nothing is selected.
        /// </summary>
        public int SelectedPrescriptionTransactionsCount
        {
            get
            {
                if (_selectedPrescriptionTransaction != null)
                {
                    return _selectedPrescriptionTransaction.TransactionDetailTreeItems.Count;
                }
                return 0;
            }
        }
        #endregion

        #region Navigation
        /// <summary>
        /// For selection requests, this view accepts only parameters that include the
        /// "TransactionExecute" key. Other request types fall back to the base rule.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            if (requestType == NavigationRequestType.SelectionRequestType)
            {
                return parameterCollection.Any() && parameterCollection.ContainsKey("TransactionExecute");
            }

            return base.IsNavigationTarget(requestType, parameterCollection);
        }

        /// <summary>
        /// A "TransactionExecute" selection runs the Execute command only if it can execute now. It
        /// reports success either way, so the request is handled even when nothing was started.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            if (requestType == NavigationRequestType.SelectionRequestType && parameterCollection != null)
            {
                if (parameterCollection.ContainsKey("TransactionExecute"))
                {
                    if (ExecuteCommand.CanExecute())
                    {
                        ExecuteCommand.Execute();
                    }
                    return new NavigationResult(true, null);
                }
            }
            return base.OnNavigatedTo(requestType, parameterCollection);
        }
        #endregion

        #region Event

        /// <summary>
        /// The workflow data context this view is following, or null when no workflow is active for
        /// it.
        /// </summary>
        private IWorkflowDataContext _currentContext;
        public IWorkflowDataContext CurrentContext
        {
            get
            {
                return _currentContext;
            }
            // An unchanged reference does nothing. A new context hides the patient dashboard. Null
            // shows it again and reapplies progress visibility; with no context IsExecuting is
            // false, so the progression view is hidden and unsubscribed from the dashboard.
            set
            {
                if (ReferenceEquals(_currentContext, value))
                {
                    return;
                }

                // The handlers that set this property already hold the same lock. Monitor-based
                // locks are reentrant on one thread, so taking it again here does not block.
                lock (_currentContextLoad)
                {
                    if (value != null)
                    {
                        EventManager.Publish(new PatientDashboardVisibilityChangedEvent { IsPatientDashboardVisibile = false });
                        _currentContext = value;
                    }
                    else
                    {
                        _currentContext = null; EventManager.Publish(new PatientDashboardVisibilityChangedEvent { IsPatientDashboardVisibile = true });

                        ApplyProgressStateVisibility();
                    }
                }
                // A context change can change which workflows count as pending, so the binding is
                // refreshed.
                RaisePropertyChanged(() => IsPendingWorkflow);
            }
        }


        /// <summary>
        /// Handles the progression view model's completed flag. It copies the flag into the
        /// context's group state and writes the contract back under the same key. When the bar is
        /// completed, it asks the progression view model for its initial grouping open state and
        /// stores that too. With no context or no group state, nothing happens.
        /// </summary>
        public void SetProgressBarCompletedStateInStash(ProgressBarCompleted obj)
        {
            if (CurrentContext == null)
            {
                return;
            }
            var refillDeliverWorkflowDataContract = CurrentContext.TryGetRequestData<WorkingWorkflowDataContract<GroupStateDataContract>>("Group.GroupBatchWorkflowStateChangedRequest");
            if (refillDeliverWorkflowDataContract == null || refillDeliverWorkflowDataContract.DataContract == null)
            {
                return;
            }
            refillDeliverWorkflowDataContract.DataContract.IsProgressBarCompleted = obj.Argument;

            CurrentContext.TryAddRequestData("Group.GroupBatchWorkflowStateChangedRequest", refillDeliverWorkflowDataContract);
            if (refillDeliverWorkflowDataContract.DataContract.IsProgressBarCompleted)
            {
                // The reply's Context is read as a GroupingOpenStateDataContract. Any other type
                // becomes null and is stored as null.
                var result = RequestNavigate(GroupBatchProgressionViewModel, NavigationRequestType.SelectionRequestType, new ViewParameterCollection{{ "GroupInitializeGroupingOpenState", null },});
                if (result != null && result.Result)
                {
                    var groupingOpenState = result.Context as GroupingOpenStateDataContract;
                    SetGroupingOpenStateInStash(groupingOpenState);
                }
            }
        }

        /// <summary>
        /// Stores the progression view model's incomplete count in the context's group state the
        /// same way. It returns early with no context or no group state.
        /// </summary>
        public void SetProgressBarIncompletedCountStateInStash(ProgressBarIncompletedCount obj)
        {
            if (CurrentContext == null)
            {
                return;
            }
            var refillDeliverWorkflowDataContract = CurrentContext.TryGetRequestData<WorkingWorkflowDataContract<GroupStateDataContract>>("Group.GroupBatchWorkflowStateChangedRequest");
            if (refillDeliverWorkflowDataContract == null || refillDeliverWorkflowDataContract.DataContract == null)
            {
                return;
            }

            refillDeliverWorkflowDataContract.DataContract.ProgressBarIncompletedCount = obj.Argument;

            CurrentContext.TryAddRequestData("Group.GroupBatchWorkflowStateChangedRequest", refillDeliverWorkflowDataContract);
        }

        /// <summary>
        /// Unwraps the event argument. A null event is ignored.
        /// </summary>
        public void SetGroupingOpenStateInStash(GroupingOpenState groupingOpenState)
        {
            if (groupingOpenState != null)
            {
                SetGroupingOpenStateInStash(groupingOpenState.Argument);
            }
        }

        /// <summary>
        /// Stores the grouping open state in the context's group state. ApplyGroupingOpening later
        /// replays it to the progression view model when the context is initialized again.
        /// </summary>
        private void SetGroupingOpenStateInStash(GroupingOpenStateDataContract groupingOpenState)
        {

            var refillDeliverWorkflowDataContract = CurrentContext.TryGetRequestData<WorkingWorkflowDataContract<GroupStateDataContract>>("Group.GroupBatchWorkflowStateChangedRequest");
            if (refillDeliverWorkflowDataContract == null || refillDeliverWorkflowDataContract.DataContract == null)
            {
                return;
            }
            refillDeliverWorkflowDataContract.DataContract.GroupingOpenState = groupingOpenState;
            CurrentContext.TryAddRequestData("Group.GroupBatchWorkflowStateChangedRequest", refillDeliverWorkflowDataContract);
        }
        #endregion

        #region Subscribe
        /// <summary>
        /// Wires every lifecycle event of the group batch proxy to this view model's handlers.
        /// </summary>
        private void SubscribeToEvent(IWorkflowEntityProxyBase proxy)
        {
            proxy.OnInitializeDataContext.Event += OnInitializeDataContext;
            proxy.OnCreated.Event += OnWorkflowCreated;
            proxy.OnWorkflowEvent.Event += OnWorkflowEvent;
            proxy.OnCancel.Event += OnWorkflowCancelled;
            proxy.OnStash.Event += OnStash;
            proxy.OnComplete.Event += OnWorkflowComplete;
            proxy.OnInitializeRequestData.Event += OnInitializeRequestData;
        }

        /// <summary>
        /// Consult group events only matter for IsPendingWorkflow, so every one of them just
        /// refreshes that binding.
        /// </summary>
        private void SubscribeToSubEvent(IWorkflowEntityProxyBase proxy)
        {
            proxy.OnInitializeDataContext.Event += OnConsultationEvent;
            proxy.OnCreated.Event += OnConsultationEvent;
            proxy.OnCancel.Event += OnConsultationEvent;
            proxy.OnStash.Event += OnConsultationEvent;
            proxy.OnComplete.Event += OnConsultationWorkflowComplete;
        }
        #endregion

        #region Workflow

        internal void OnConsultationEvent(object sender, WorkflowDataContextEventArgs e)
        {
            RaisePropertyChanged(() => IsPendingWorkflow);
        }
        internal void OnConsultationWorkflowComplete(object sender, CompleteWorkflowEventArgs e)
        {
            RaisePropertyChanged(() => IsPendingWorkflow);
        }

        /// <summary>
        /// Ignored while loading, and for contexts that are already completed, cancelled, stashed
        /// or not initialized. Otherwise the current context is dropped, but only if a group batch
        /// proxy and a context are both set.
        /// </summary>
        internal void OnStash(object sender, WorkflowDataContextEventArgs e)
        {
            lock (_currentContextLoad)
            {
                if (Loading || e.DataContext.State == WorkflowState.Completed || e.DataContext.State == WorkflowState.Cancel || e.DataContext.State == WorkflowState.Stash|| !e.DataContext.IsInitialized)
                {
                    return;
                }
                if (CurrentGroupBatchWorkflowProxy == null || CurrentContext == null)
                {
                    return;
                }
                CurrentContext = null;
            }
        }
        /// <summary>
        /// For a group batch workflow, it records the proxy on first use and hands the context to
        /// the progression view model. For any type, CurrentContext is set before the Apply steps,
        /// since each of them reads the current context.
        /// </summary>
        internal void OnInitializeDataContext(object sender, WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            lock (_currentContextLoad)
            {
                if (workflowDataContextEventArgs.DataContext.WorkflowType == WorkflowType.GroupBatchTransaction)
                {
                    if (CurrentGroupBatchWorkflowProxy == null)
                    {
                        CurrentGroupBatchWorkflowProxy = _groupBatchTransactionWorkflowProxy;
                    }
                    RequestNavigate(GroupBatchProgressionViewModel, NavigationRequestType.SelectionRequestType, new ViewParameterCollection { { "GroupBatchContextChanged", workflowDataContextEventArgs.DataContext } });
                }
                CurrentContext = workflowDataContextEventArgs.DataContext;
                ApplyProgressStateVisibility();
                ApplyDashBoardStateVisibility();
                ApplyGroupingOpening();

            }
        }

        /// <summary>
        /// Replays a stored grouping open state to the progression view model. If none is stored,
        /// the view's own state is left alone.
        /// </summary>
        private void ApplyGroupingOpening()
        {
            var refillDeliverWorkflowDataContract = CurrentContext.TryGetRequestData<WorkingWorkflowDataContract<GroupStateDataContract>>("Group.GroupBatchWorkflowStateChangedRequest");
            if (refillDeliverWorkflowDataContract != null && refillDeliverWorkflowDataContract.DataContract != null && refillDeliverWorkflowDataContract.DataContract.GroupingOpenState != null)
            {
                RequestNavigate(GroupBatchProgressionViewModel, NavigationRequestType.SelectionRequestType, new ViewParameterCollection { { "GroupSetGroupingOpenState", refillDeliverWorkflowDataContract.DataContract.GroupingOpenState } });
            }
        }
        /// <summary>
        /// Pushes both stored progress values in one navigation request.
        /// </summary>
        private void SetProgressBarCompletedStateAndIncompletedCount()
        {
            var refillDeliverWorkflowDataContract = CurrentContext.TryGetRequestData<WorkingWorkflowDataContract<GroupStateDataContract>>("Group.GroupBatchWorkflowStateChangedRequest");
            if (refillDeliverWorkflowDataContract != null && refillDeliverWorkflowDataContract.DataContract != null)
            {
                RequestNavigate(GroupBatchProgressionViewModel, NavigationRequestType.SelectionRequestType, new ViewParameterCollection { {"GroupBatchProgressionSetProgressBarCompletedState", refillDeliverWorkflowDataContract.DataContract.IsProgressBarCompleted },{"GroupBatchProgressionSetProgressBarIncompletedCount", refillDeliverWorkflowDataContract.DataContract.ProgressBarIncompletedCount } });
            }
        }

        /// <summary>
        /// Visible only while this view's sub-workflow is running inside a group batch. The order
        /// matters: patients are sent first, then defaults are reset, and only then are stored
        /// progress values applied, so the defaults do not overwrite them. Hiding also unsubscribes
        /// the progression view model from the dashboard.
        /// </summary>
        protected virtual void ApplyProgressStateVisibility()
        {
            var isVisible = IsExecutingGoupBatchRefill;
            RequestNavigate(GroupBatchProgressionViewModel, NavigationRequestType.SelectionRequestType, new ViewParameterCollection { { "GroupBatchProgressionSetIsVisible", isVisible } });
            if (isVisible)
            {
                GroupPatientsLoaded();

                RequestNavigate(GroupBatchProgressionViewModel, NavigationRequestType.SelectionRequestType, new ViewParameterCollection { { "GroupBatchProgressionSetDefaultValues", null } });
                SetProgressBarCompletedStateAndIncompletedCount();
                WorkflowClientController.SubscribeDashboard((IDashboardEventProvider)GroupBatchProgressionViewModel);
            }
            else
            {
                WorkflowClientController.UnsubscribeDashboard((IDashboardEventProvider)GroupBatchProgressionViewModel);
            }
        }

        public bool IsExecutingGoupBatchRefill
        {
            get
            {
                // IsExecuting is true only inside a group batch context, so IsSlaveWorkflow, which
                // reads CurrentContext without a check, is reached only when a context is set.
                return IsExecuting && IsInGroupBatchTransactionWorkflow() && IsSlaveWorkflow();
            }
        }

        /// <summary>
        /// Only re-announces IsExecutingGoupBatchRefill so dashboard bindings re-read it.
        /// </summary>
        private void ApplyDashBoardStateVisibility()
        {
            RaisePropertyChanged(() => IsExecutingGoupBatchRefill);
        }

        /// <summary>
        /// Events for a context other than the current one are ignored. A group batch creation
        /// records the proxy and makes that context the application's active workflow context.
        /// </summary>
        internal void OnWorkflowCreated(object sender, WorkflowDataContextEventArgs e)
        {
            if (!e.IsCurrentContext)
            {
                return;
            }
            if (e.DataContext.WorkflowType == WorkflowType.GroupBatchTransaction)
            {
                CurrentGroupBatchWorkflowProxy = _groupBatchTransactionWorkflowProxy;
                ViewModelFactory.ApplicationContext.SetActiveWorkflowContext(new ActiveWorkflowParameters(e.DataContext));
            }
        }
        /// <summary>
        /// Events without data are dropped before dispatching. The rest run on the UI thread under
        /// the lock, and only for the instance held in CurrentContext.
        /// </summary>
        internal void OnWorkflowEvent(object sender, WorkflowEventArgs workflowEventArgs)
        {
            if (workflowEventArgs == null || workflowEventArgs.WorkflowEvent == null ||
                workflowEventArgs.WorkflowEvent.Data == null)
            {
                return;
            }
            Dispatcher.RunInUiThread(

                () =>
                {
                    lock (_currentContextLoad)
                    {
                        if (CurrentContext == null || !IsCurrentContext(workflowEventArgs.WorkflowDataContext))
                        {
                            return; 
                        }
                        InternalWorkflowEvent(workflowEventArgs);
                    }
                });
        }

        private void InternalWorkflowEvent(WorkflowEventArgs workflowEventArgs)
        {
            // Only progress bar events carrying group state are used. The state is stored in the
            // event's context, then visibility and dashboard state are reapplied from it.
            if (workflowEventArgs.WorkflowEvent.Type == WorkflowEventType.SubWorkflowTypeProgressBar)
            {

                var data = workflowEventArgs.WorkflowEvent.Data as WorkingWorkflowDataContract<GroupStateDataContract>;
                if (data != null)
                {
                    workflowEventArgs.WorkflowDataContext.TryAddRequestData("Group.GroupBatchWorkflowStateChangedRequest", data);
                    ApplyProgressStateVisibility();
                    ApplyDashBoardStateVisibility();
                }
            }
        }

        /// <summary>
        /// A cancelled workflow clears the context, which shows the patient dashboard and hides the
        /// progression view.
        /// </summary>
        internal void OnWorkflowCancelled(object sender, WorkflowDataContextEventArgs e)
        {
            CurrentContext = null;
        }

        /// <summary>
        /// After completion, the context is cleared and the list reload resets the cached group
        /// patients.
        /// </summary>
        internal void OnWorkflowComplete(object sender, CompleteWorkflowEventArgs e)
        {
            CurrentContext = null;
            LoadPendingTransactions();
        }

        /// <summary>
        /// Contexts are matched by InstanceId, not by reference. With no current context nothing
        /// matches.
        /// </summary>
        private bool IsCurrentContext(IWorkflowDataContext workflowDataContext)
        {
            if (CurrentContext != null)
            {
                return CurrentContext.InstanceId.Equals(workflowDataContext.InstanceId);
            }
            return false;
        }


        /// <summary>
        /// Same UI-thread, lock and current-context filtering as OnWorkflowEvent, then hands off to
        /// InternalInitializeRequestData.
        /// </summary>
        void OnInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            Dispatcher.RunInUiThread(
                () =>
                {
                    lock (_currentContextLoad)
                    {
                        if (CurrentContext == null || !IsCurrentContext(e.WorkflowDataContext))
                        {
                            return;
                        }
                        InternalInitializeRequestData(e);
                    }
                }
            );
        }

        /// <summary>
        /// Hook for subclasses to add request data to the current context. It does nothing by
        /// default.
        /// </summary>
        protected virtual void InternalInitializeRequestData(InitializeRequestDataEventArgs e)
        {
        }

        #region Load patient.

        internal void GroupPatientsLoaded()
        {
            // Built once per list load. Later calls resend the same list until
            // LoadPendingTransactions clears it.
            if (_groupPatientDetails == null)
            {
                _groupPatientDetails = new List<GroupPatientDetailsDataContract>();
                // Group tree items are skipped, so only individual patients' transactions are
                // converted.
                _groupPatientDetails.AddRange(PendingTransactions.Where(p => !(p is PrescriptionTransactionGroupTreeItemViewModel)).Select(ConvertPatient));
            }

            RequestNavigate(GroupBatchProgressionViewModel, NavigationRequestType.SelectionRequestType, new ViewParameterCollection { { "GroupPatientsLoaded", _groupPatientDetails } });

        }

        /// <summary>
        /// Copies the tree item's patient identity, names, birth date and gender into a new
        /// contract.
        /// </summary>
        private static GroupPatientDetailsDataContract ConvertPatient(PrescriptionTransactionTreeItemViewModel item)
        {
            var groupPatientDetailsDataContract = new GroupPatientDetailsDataContract
            {
                PatientUniqueId = item.Patient.UniqueId,
                PatientLastName = item.Patient.LastName,
                PatientAlterLastName = item.Patient.AlterLastName,
                PatientFirstName = item.Patient.FirstName,
                PatientAlterFirstName = item.Patient.AlterFirstName,
                BirthDate = item.Patient.BirthDate,
                PatientGender = item.Patient.Gender
            };
            return groupPatientDetailsDataContract;
        }
        #endregion
        #region Helper

        protected bool IsInGroupBatchTransactionWorkflow()
        {
            // False when there is no context, so callers can chain it before reads of
            // CurrentContext.
            return CurrentContext != null && CurrentContext.WorkflowType == WorkflowType.GroupBatchTransaction;
        }

        /// <summary>
        /// True only when the context's "SubWorkflowTypeParam" request data holds a sub-workflow
        /// contract whose type and category both equal this subclass's values. A missing or
        /// differently typed entry gives false.
        /// </summary>
        protected bool IsSlaveWorkflow()
        {
            object subWorkflowTypeParam;

            CurrentContext.TryGetRequestData("SubWorkflowTypeParam", out subWorkflowTypeParam);
            var subWorkflowType = subWorkflowTypeParam as WorkingWorkflowDataContract<SubWorkflowTypeDataContract>;
            return subWorkflowType != null && subWorkflowType.DataContract != null&& subWorkflowType.DataContract.SubWorkflowType == SubWorkflowType && subWorkflowType.DataContract.TransactionCategory == SubTransactionCategory;
        }

        /// <summary>
        /// False outside a group batch context or when no group state is stored. Otherwise it
        /// returns the stored IsExecutingBatchWorkflow flag.
        /// </summary>
        public bool IsExecuting
        {
            get
            {
                var isExecuting = false;
                if (IsInGroupBatchTransactionWorkflow())
                {
                    var linkedTransactionWorkflowStateInfo = CurrentContext.TryGetRequestData<WorkingWorkflowDataContract<GroupStateDataContract>>("Group.GroupBatchWorkflowStateChangedRequest");
                    if (linkedTransactionWorkflowStateInfo != null)
                    {
                        isExecuting= linkedTransactionWorkflowStateInfo.DataContract.IsExecutingBatchWorkflow;
                    }
                }
                return isExecuting;
            }
        }

        #endregion

        /// <summary>
        /// Field initializers run before the constructor body, so this lock object exists before
        /// any proxy handler can be attached.
        /// </summary>
        private readonly object _currentContextLoad = new object();


        /// <summary>
        /// Removes the consult-patient subscription attached in FillTransactionTreeView.
        /// </summary>
        private void UnsubscribeTreeItem(PrescriptionTransactionTreeItemViewModel item)
        {
            Unsubscribe<DisTransactionOpenConsultPatientEvent>(item, OnDisTransactionOpenConsultPatientEvent);
        }
        #endregion
    }
}
