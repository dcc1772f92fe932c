using System;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Transaction.PrismEvents;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    /// <summary>
    /// The automatic dispensers screen: the outputs in preparation and the processed outputs, one
    /// tab each. Only the selected tab is active; the delete command acts on it.
    /// </summary>
    public class AutomaticDispensersTransactionsCompositeViewModel : CompositeViewModel
    {
        #region Fields

        private const string TransactionNavigateLoadParameter = "TransactionNavigateLoadParameter";
        private const string TransactionNavigateIsActiveParameter = "TransactionNavigateIsActiveParameter";

        private readonly Lazy<IAutomaticDispenserInPreparationTransactionViewModel> _inPreparationTransactionViewModel;
        private readonly Lazy<IAutomaticDispenserProcessedTransactionViewModel> _processedTransactionViewModel;
        private int _selectedTabIndex;

        #endregion

        #region Constructor

        public AutomaticDispensersTransactionsCompositeViewModel()
            : base(typeof(AutomaticDispensersTransactionsCompositeViewModel).Name)
        {
            _inPreparationTransactionViewModel = GetViewModelFactory<IAutomaticDispenserInPreparationTransactionViewModel>();
            _processedTransactionViewModel = GetViewModelFactory<IAutomaticDispenserProcessedTransactionViewModel>();
            DeleteCommand = new DelegateCommand(() => ActiveTransactionViewModel.DeleteCommandExecute(), () => ActiveTransactionViewModel.DeleteCommandCanExecute());

            InPreparationTransactionViewModel.TransactionsCountChanged += (sender, e) => RaisePropertyChanged(() => InPreparationTransactionsCount);
            ProcessedTransactionViewModel.TransactionsCountChanged += (sender, e) => RaisePropertyChanged(() => ProcessedTransactionsCount);
            Subscribe<AutomaticDispenserTransactionViewModelEvent.RefreshDeleteCommandCanExecuteEvent>(InPreparationTransactionViewModel, e => DeleteCommand.RaiseCanExecuteChanged());
            Subscribe<AutomaticDispenserTransactionViewModelEvent.RefreshDeleteCommandCanExecuteEvent>(ProcessedTransactionViewModel, e => DeleteCommand.RaiseCanExecuteChanged());
        }

        #endregion

        #region Properties

        public IAutomaticDispenserInPreparationTransactionViewModel InPreparationTransactionViewModel
        {
            get { return _inPreparationTransactionViewModel.Value; }
        }

        public IAutomaticDispenserProcessedTransactionViewModel ProcessedTransactionViewModel
        {
            get { return _processedTransactionViewModel.Value; }
        }

        public string InPreparationTransactionsCount
        {
            get { return InPreparationTransactionViewModel.TransactionsCount; }
        }

        public string ProcessedTransactionsCount
        {
            get { return ProcessedTransactionViewModel.TransactionsCount; }
        }

        /// <summary>
        /// 0: in preparation, 1: processed. Selecting a tab loads both lists again, the selected
        /// one active.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                if (_selectedTabIndex == value)
                {
                    return;
                }
                _selectedTabIndex = value;
                RaisePropertyChanged(() => SelectedTabIndex);
                Load();
            }
        }

        public DelegateCommand DeleteCommand { get; private set; }

        private IAutomaticDispenserTransactionViewModel ActiveTransactionViewModel
        {
            get
            {
                return SelectedTabIndex == 0
                    ? (IAutomaticDispenserTransactionViewModel)InPreparationTransactionViewModel
                    : ProcessedTransactionViewModel;
            }
        }

        #endregion

        #region Methods

        protected override void OnLoad()
        {
            base.OnLoad();
            Load();
        }

        private void Load()
        {
            Load(InPreparationTransactionViewModel, SelectedTabIndex == 0);
            Load(ProcessedTransactionViewModel, SelectedTabIndex == 1);
            DeleteCommand.RaiseCanExecuteChanged();
        }

        private void Load(IAutomaticDispenserTransactionViewModel transactionViewModel, bool isActive)
        {
            RequestNavigate(transactionViewModel, NavigationRequestType.Load, new ViewParameterCollection
            {
                { TransactionNavigateLoadParameter, true },
                { TransactionNavigateIsActiveParameter, isActive }
            });
        }

        #endregion
    }
}
