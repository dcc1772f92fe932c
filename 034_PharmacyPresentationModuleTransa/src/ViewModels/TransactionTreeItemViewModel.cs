using System;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.Client;
using Infrastructure.Common;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.ViewModel;
using Resources = Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.TransactionDetailTreeItemViewModel;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Base for a tree node that wraps one search result of type T and holds its detail rows.
    /// Subclasses fill TransactionDetailTreeItems through InitializeTreeItemsCollectionItem.
    /// </summary>
    public abstract class TransactionTreeItemViewModel<T> : TreeItemViewModel, ITransactionTreeItemViewModel where T : class
    {
        #region Properties

        #region Protected

        /// <summary>
        /// Whether or not details have been loaded
        /// Triggers an event to notify that details have been loaded asynchronously
        /// </summary>
        protected bool DetailsLoaded
        {
            get { return _detailsLoaded; }
            set
            {
                _detailsLoaded = value;
                // ItemLoaded fires only when the value becomes true, not when it is reset to
                // false.
                if (value && ItemLoaded != null)
                    ItemLoaded.Invoke(this, null);
            }
        }
        protected readonly ITransactionController TransactionController;

        #endregion

        #region Private

        //Flag to know if details are being loaded
        private bool _detailsLoaded;
        #endregion

        #region Public

        public virtual bool DetailsLoading { get; set; }
        
        public abstract bool IsNotLinkedToDis { get; }

        public abstract string DisplayText { get; }

        public T Result { get; private set; }

        public ObservableCollection<TransactionDetailTreeItemViewModel> TransactionDetailTreeItems { get; private set; }

        #region Presentation Properties

        public virtual bool IsDisabled
        {
            get { return !IsEnabled; }
        }

        public virtual bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Whether or not we have at least one child with its checkbox checked
        /// </summary>
        public bool HasCheckedItems
        {
            // Counts only children whose IsChecked is exactly true. Undetermined (null) does not
            // count.
            get { return TransactionDetailTreeItems.Any(trx => trx.IsChecked == true); }
        }

        /// <summary>
        /// Checkbox state of the item, false when undetermined
        /// </summary>
        public bool Checked
        {
            // A null (undetermined) IsChecked is reported as false.
            get { return IsChecked.HasValue ? IsChecked.Value : false; }
            set
            {
                IsChecked = value;
                RaisePropertyChanged(() => Checked);
            }
        }

        /// <summary>
        /// Number of items represented by this tree item
        /// </summary>
        public virtual int ItemCount
        {
            get { return 1; }
        }
        #endregion

        #endregion

        #endregion

        #region Methods

        protected abstract void InitializeTreeItemsCollectionItem();

        private void InitializeTreeItemsCollection()
        {
            TransactionDetailTreeItems = new ObservableCollection<TransactionDetailTreeItemViewModel>();
            // Runs from the base constructor, before any field of the subclass is set by its own
            // constructor, so the override must not rely on that state.
            InitializeTreeItemsCollectionItem();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the item, or one of its detail rows, is checked or unchecked.
        /// </summary>
        public event EventHandler<EventArgs> ItemChecked;

        protected override void OnChecked(bool automaticSelection)
        {
            base.OnChecked(automaticSelection);
            FireItemChecked(this, EventArgs.Empty);
        }

        protected void FireItemChecked(object sender, EventArgs e)
        {
            ItemChecked?.Invoke(this, e);
        }

        /// <summary>
        /// Triggered when asynchronous details have been loaded
        /// </summary>
        public event EventHandler<EventArgs> ItemLoaded;

        #endregion

        #region CTor

        /// <summary>
        /// The default constructor is in protected in order to respect heritage
        /// </summary>
        /// <param name="transactionSearchResult">The specific search result</param>
        /// <param name="transactionController">Injected transaction controller</param>
        /// <param name="name">Name of the view model for presenter retrieval</param>
        protected TransactionTreeItemViewModel(T transactionSearchResult, ITransactionController transactionController, string name) : base(name)
        {
            // A null result is rejected because Result is exposed to subclasses and views.
            if (transactionSearchResult == null) throw new ArgumentNullException("transactionSearchResult");

            // Set before any handler can subscribe, so no ItemLoaded event fires here.
            DetailsLoaded = false;
            Result = transactionSearchResult;
            TransactionController = transactionController;
            InitializeTreeItemsCollection();
        }

        #endregion
    }
}
