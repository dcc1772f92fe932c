using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Common.Helper;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Transaction.Argument;
using static Pharmacy.Presentation.Container.Event.Transaction.BaseTransactionViewModelEvent;
using TransactionLoadedEvent = Pharmacy.Presentation.Container.Event.Transaction.BaseTransactionViewModelEvent.TransactionLoadedEvent;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public abstract class BaseTransactionViewModel<TResultType, TTreeViewItemType> : ContainerViewModel where TTreeViewItemType : ITransactionTreeItemViewModel
    {
        #region Fields

        private readonly Lazy<ITransactionController> _transactionController;

        #endregion
        #region Abstracts

        public abstract string DisplayText  { get; }

        protected abstract void FillTransactionTreeView(TResultType transactions);
        protected abstract void RefreshCommand();
        protected abstract void StartExecuteTransactionWorkflow(TResultType transactions);
        /// <summary>
        /// Calls the appropriate WCF and TransactionController methods. LoadPendingTransactionsCallback should be made the callback function.
        /// </summary>
        public abstract void LoadPendingTransactions();

        #endregion
        #region Construction

        protected ITransactionController TransactionController
        {
            get
            {
                return _transactionController.Value;
            }
        }

        protected TransactionSection Section { get; private set; }

        public ObservableCollection<TTreeViewItemType> PendingTransactions { get; private set; }

        protected BaseTransactionViewModel(string name, Func<ITransactionController> transactionControllerFactory, TransactionSection transactionSection)
            : base(name)
        {
            Section = transactionSection;
            // The controller is created on first use of TransactionController, not at
            // construction.
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            PendingTransactions = new ObservableCollection<TTreeViewItemType>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Count the total pending transactions
        /// </summary>
        public virtual int TotalTransactions
        {
            get
            {
                // Sums ItemCount across top-level items, so a tree item holding three children
                // contributes 3, not 1; an empty list gives 0.
                return PendingTransactions.Sum(pendingTransactionItem => pendingTransactionItem.ItemCount);
            }
        }

        /// <summary>
        ///  Check the in error status.
        /// </summary>
        public virtual bool InError
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Raises the PendingTransactionsCount event.
        /// </summary>
        /// <param name="pendingWaitingActionCount">PendingWaitingActionCount ( equal or smaller then pendingCount ), total count of pendingtransactions, with waiting action parent transactions counted as 1 item</param>
        /// <param name="pendingCount">PendingCount, total transaction count of pendingtransactions total transaction count</param>
        protected void RaisePendingTransactionsCount(int pendingWaitingActionCount, int pendingCount)
        {
            Raise(new TransactionLoadedEvent(this, new TransactionLoadedArgument()
            {
                Section = Section,
                PendingWaitingActionCount = pendingWaitingActionCount,
                PendingCount = pendingCount,
                InError = InError
            }));
        }
        /// <summary>
        /// When a new list of pending transactions arrives, use this method to make the call back, in case the
        /// transactions came back asynchronously.
        /// </summary>
        /// <param name="transactions">The pending transactions.</param>
        public virtual void LoadPendingTransactionsCallback(TResultType transactions)
        {
            // Clearing before the fill keeps a reload from appending to the previous list;
            // FillTransactionTreeView only adds items.
            PendingTransactions.Clear();
            FillTransactionTreeView(transactions);
            RaisePropertyChanged(() => DisplayText);
            RaisePropertyChanged(() => PendingTransactions);
            // Runs after the tree is filled so command availability reflects the new items rather
            // than the cleared list.
            RefreshCommand();
            // The first argument comes from the overridable total and the second is the per-item
            // sum, so a subclass that counts waiting-action parents as one item can report a
            // different pair without touching this callback.
            RaisePendingTransactionsCount(GetTotalWithWaitingActionTransactions(), TotalTransactions);
        }

        protected virtual int GetTotalWithWaitingActionTransactions()
        {
            // Default equals TotalTransactions; override when waiting-action parent transactions
            // must be counted differently.
            return TotalTransactions;
        }

        /// <summary>
        /// This property indicates if the active user is eligible to take an action on the displayed PendingTransaction 
        /// </summary>
        public bool ActiveUserCanTakeAction
        {
            get
            {
                // Outside Quebec every user can act; in Quebec only the responsible user can.
                return this.ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Quebec || this.ViewModelFactory.ApplicationContext.ActiveUserIsResponsible;
            }
        }

        #endregion

        #region Navigation
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Only Normal requests reuse this view; any other request type gets a different
            // target.
            if (requestType == NavigationRequestType.Normal)  
            {
                return true;
            }

            return false;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // A navigation that carries parameters is declined here, so loading only happens on a
            // plain Normal request.
            if (requestType == NavigationRequestType.Normal && parameterCollection == null)
            {
                LoadPendingTransactions();
                return new NavigationResult(true);
            }

            return new NavigationResult(false);
        }

        #endregion

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            foreach (var transaction in PendingTransactions)
            {
                // Tree items do not hear the language change themselves, so each pending item is
                // notified to refresh its localized text.
                transaction.OnLanguageChange(culture);
            }
        }
    }
}
