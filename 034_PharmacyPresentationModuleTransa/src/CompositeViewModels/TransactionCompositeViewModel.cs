using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Transaction;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.Container.Parameter;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using static Pharmacy.Presentation.Container.Event.Transaction.BaseTransactionViewModelEvent;
using PendingTransactionTotalCountEvent = Pharmacy.Presentation.PrismEvent.PendingTransactionTotalCountEvent;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    /// <summary>
    /// The transaction screen: the claim, failed-claim, DIS and eRAR sections, the panel that
    /// manages (deletes) checked transactions and the eRAR detail panel. A section's batch is
    /// started as a transaction group consultation of its sub workflow type and category.
    /// </summary>
    public class TransactionCompositeViewModel : CompositeViewModel
    {
        #region Fields

        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<IPrescriptionClaimTransactionViewModel> _prescriptionClaimTransactionViewModel;
        private readonly Lazy<IPrescriptionFailedClaimTransactionViewModel> _prescriptionFailedClaimTransactionViewModel;
        private readonly Lazy<IDisTransactionViewModel> _disTransactionViewModel;
        private readonly Lazy<IERarTransactionViewModel> _eRarTransactionViewModel;
        private readonly Lazy<IManageTransactionViewModel> _manageTransactionViewModel;
        private readonly Lazy<IErarDetailViewModel> _erarDetailViewModel;
        private readonly Lazy<ITorsaTroErrorViewModel> _torsaTroErrorViewModel;
        private readonly Dictionary<object, int> _pendingCounts = new Dictionary<object, int>();
        private readonly Dictionary<IContainerViewModel, bool> _canExecuteSections = new Dictionary<IContainerViewModel, bool>();
        private readonly DelegateCommand _pendingTransactionsExecuteCommand;
        private bool _isManageTransactionsOpen;
        private bool _isErarDetailOpen;

        #endregion

        #region Constructor

        public TransactionCompositeViewModel(Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(TransactionCompositeViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _prescriptionClaimTransactionViewModel = GetViewModelFactory<IPrescriptionClaimTransactionViewModel>();
            _prescriptionFailedClaimTransactionViewModel = GetViewModelFactory<IPrescriptionFailedClaimTransactionViewModel>();
            _disTransactionViewModel = GetViewModelFactory<IDisTransactionViewModel>();
            _eRarTransactionViewModel = GetViewModelFactory<IERarTransactionViewModel>();
            _manageTransactionViewModel = GetViewModelFactory<IManageTransactionViewModel>();
            _erarDetailViewModel = GetViewModelFactory<IErarDetailViewModel>();
            _torsaTroErrorViewModel = GetViewModelFactory<ITorsaTroErrorViewModel>(true);
            _pendingTransactionsExecuteCommand = new DelegateCommand(ExecutePendingTransactions, () => _canExecuteSections.Values.Any(canExecute => canExecute));

            SubscribeSection(PrescriptionClaimTransactionViewModel, WorkflowType.Transaction, TransactionCategory.Claim);
            SubscribeSection(PrescriptionFailedClaimTransactionViewModel, WorkflowType.Transaction, TransactionCategory.FailedClaim);
            SubscribeSection(DisTransactionViewModel, WorkflowType.WorkflowActivityDisGroup, TransactionCategory.DIS);
            Subscribe<TransactionLoadedEvent>(ERarTransactionViewModel, OnTransactionLoaded);
            Subscribe<TorsaTroViewModelEvent.ShowERarDetailEvent>(ERarTransactionViewModel, OnShowERarDetail);
            Subscribe<TorsaTroViewModelEvent.ShowERarDetailEvent>(ErarDetailViewModel, OnShowERarDetail);
            Subscribe<TorsaTroViewModelEvent.RefreshERarEvent>(ErarDetailViewModel, e => Load(ERarTransactionViewModel));
            Subscribe<TorsaTroViewModelEvent.RefreshResponseEvent>(ErarDetailViewModel, e => TorsaTroErrorViewModel.RefreshResponse(e.Argument));
            Subscribe<TorsaTroViewModelEvent.PrintERarDetailEvent>(ErarDetailViewModel, e => WorkflowClientController.StartPrintErarDetail(e.Argument));
            Subscribe<ManageTransactionEvent>(ManageTransactionViewModel, OnManageTransaction);

            RegisterCommands(this, ButtonCommandContext.PendingTransaction);
        }

        #endregion

        #region Properties

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        public IPrescriptionClaimTransactionViewModel PrescriptionClaimTransactionViewModel
        {
            get { return _prescriptionClaimTransactionViewModel.Value; }
        }

        public IPrescriptionFailedClaimTransactionViewModel PrescriptionFailedClaimTransactionViewModel
        {
            get { return _prescriptionFailedClaimTransactionViewModel.Value; }
        }

        public IDisTransactionViewModel DisTransactionViewModel
        {
            get { return _disTransactionViewModel.Value; }
        }

        public IERarTransactionViewModel ERarTransactionViewModel
        {
            get { return _eRarTransactionViewModel.Value; }
        }

        public IManageTransactionViewModel ManageTransactionViewModel
        {
            get { return _manageTransactionViewModel.Value; }
        }

        public IErarDetailViewModel ErarDetailViewModel
        {
            get { return _erarDetailViewModel.Value; }
        }

        /// <summary>
        /// The error of the eRAR detail's last close or send (none when it succeeded).
        /// </summary>
        public ITorsaTroErrorViewModel TorsaTroErrorViewModel
        {
            get { return _torsaTroErrorViewModel.Value; }
        }

        /// <summary>
        /// The ribbon's pending-transactions execute: runs the checked transactions of each section
        /// that reported it can execute them.
        /// </summary>
        public ICommand PendingTransactionsExecuteCommand => _pendingTransactionsExecuteCommand;

        public bool IsManageTransactionsOpen
        {
            get { return _isManageTransactionsOpen; }
            set
            {
                _isManageTransactionsOpen = value;
                RaisePropertyChanged(() => IsManageTransactionsOpen);
            }
        }

        public bool IsErarDetailOpen
        {
            get { return _isErarDetailOpen; }
            set
            {
                _isErarDetailOpen = value;
                RaisePropertyChanged(() => IsErarDetailOpen);
            }
        }

        /// <summary>
        /// True once every section has reported an empty list (NoDataLabel).
        /// </summary>
        public bool HasNoData
        {
            get
            {
                foreach (var count in _pendingCounts.Values)
                {
                    if (count > 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #endregion

        #region Methods

        protected override void OnLoad()
        {
            base.OnLoad();
            LoadAll();
        }

        private void SubscribeSection(IPrescriptionTransactionViewModel section, WorkflowType subWorkflowType, TransactionCategory transactionCategory)
        {
            Subscribe<TransactionLoadedEvent>(section, OnTransactionLoaded);
            Subscribe<ManageTransactionEvent>(section, OnManageTransaction);
            Subscribe<RefreshCanExecuteEvent>(section, e => OnRefreshCanExecute(section, e.Argument));
            Subscribe<StartBatchTransactionWorkflowEvent>(section, e =>
                WorkflowClientController.StartTransactionGroupConsultation(new ConsultationTransactionGroupParameter(e.Argument, subWorkflowType, transactionCategory, false)));
        }

        /// <summary>
        /// A plain navigation makes a section load its pending transactions.
        /// </summary>
        private void Load(IContainerViewModel section)
        {
            RequestNavigate(section, NavigationRequestType.Normal, null);
        }

        private void LoadAll()
        {
            Load(PrescriptionClaimTransactionViewModel);
            Load(PrescriptionFailedClaimTransactionViewModel);
            Load(DisTransactionViewModel);
            Load(ERarTransactionViewModel);
        }

        private void OnTransactionLoaded(TransactionLoadedEvent e)
        {
            // Kept by the section that raised it: the claim and failed-claim sections report the
            // same TransactionSection.
            _pendingCounts[e.EventSourceIdentifier] = e.Argument.PendingCount;
            RaisePropertyChanged(() => HasNoData);
            EventManager.Publish(new PendingTransactionTotalCountEvent { TotalCount = _pendingCounts.Values.Sum() });
        }

        private void OnManageTransaction(ManageTransactionEvent e)
        {
            IsManageTransactionsOpen = e.Argument.IsOpen;
            if (e.Argument.IsOpen)
            {
                RequestNavigate(ManageTransactionViewModel, NavigationRequestType.New, new ViewParameterCollection { { "TransactionSearchResults", e.Argument.TransactionSearchResults } });
            }

            if (e.Argument.RefreshList)
            {
                LoadAll();
            }
        }

        /// <summary>
        /// A section's execute command was re-evaluated: the ribbon's execute follows it.
        /// </summary>
        private void OnRefreshCanExecute(IContainerViewModel section, bool canExecute)
        {
            _canExecuteSections[section] = canExecute;
            _pendingTransactionsExecuteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Each section that can execute runs its own execute command through its TransactionExecute
        /// navigation.
        /// </summary>
        private void ExecutePendingTransactions()
        {
            foreach (var section in _canExecuteSections.Where(s => s.Value).Select(s => s.Key).ToList())
            {
                RequestNavigate(section, NavigationRequestType.SelectionRequestType, new ViewParameterCollection { { TransactionParameter.TransactionExecute, null } });
            }
        }

        private void OnShowERarDetail(TorsaTroViewModelEvent.ShowERarDetailEvent e)
        {
            IsErarDetailOpen = e.Argument.IsOpen;
            if (e.Argument.IsOpen)
            {
                RequestNavigate(ErarDetailViewModel, NavigationRequestType.Navigate, new ViewParameterCollection { { "Binding", e.Argument.ERarDetail } });
            }
        }

        #endregion
    }
}
