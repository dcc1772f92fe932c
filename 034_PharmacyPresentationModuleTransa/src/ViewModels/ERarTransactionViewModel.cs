using System;
using System.ComponentModel;
using System.Globalization;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// eRAR section of the transaction screen: the electronic renewal requests listed by the
    /// transaction controller, one tree item each. A tree item's detail request is passed on to the
    /// screen that holds the detail panel.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<ERarTransactionViewModel, IERarTransactionViewModel>))]
    public class ERarTransactionViewModel : BaseTransactionViewModel<TorsaTroListERarResponseDataContract, ERarTreeItemViewModel>, IERarTransactionViewModel
    {
        #region Constructor

        public ERarTransactionViewModel(Func<ITransactionController> transactionControllerFactory)
            : base(typeof(ERarTransactionViewModel).Name, transactionControllerFactory, TransactionSection.ERar)
        {
        }

        #endregion

        #region DisplayText

        public override string DisplayText
        {
            get { return string.Format(Resources.DisTransactionViewModel.PendingTransactions, TotalTransactions); }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => DisplayText);
        }

        #endregion

        #region Load

        public override void LoadPendingTransactions()
        {
            TransactionController.ListERarAsync(LoadPendingTransactionsCallback);
        }

        protected override void FillTransactionTreeView(TorsaTroListERarResponseDataContract transactions)
        {
            if (transactions == null || transactions.ListErar == null)
            {
                return;
            }

            foreach (var eRar in transactions.ListErar)
            {
                var treeItem = new ERarTreeItemViewModel(eRar, TransactionController);
                Subscribe<TorsaTroViewModelEvent.ShowERarDetailEvent>(treeItem, e => Raise(new TorsaTroViewModelEvent.ShowERarDetailEvent(this, e.Argument)));
                PendingTransactions.Add(treeItem);
            }
        }

        /// <summary>
        /// The eRAR list has no command to refresh.
        /// </summary>
        protected override void RefreshCommand()
        {
        }

        /// <summary>
        /// eRAR are opened one by one from their tree item; there is no batch to start.
        /// </summary>
        protected override void StartExecuteTransactionWorkflow(TorsaTroListERarResponseDataContract transactions)
        {
        }

        #endregion
    }
}
