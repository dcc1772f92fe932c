/*
 * Shows a checklist of scheduled transactions passed in through navigation and lets the user
 * delete the checked ones. On a New request it clears the list, builds a tree item view model for
 * each entry in the "TransactionSearchResults" parameter, and listens to each item's check changes
 * to refresh the Delete command. Delete collects the checked detail items and asks the transaction
 * controller to delete them. It then writes one event history record for each deleted item in a
 * single batch and raises a manage-transaction event that closes the view and asks for a refresh.
 * Cancel raises the same close event without the refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.EventsHistory.Enum;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Transaction;
using Pharmacy.Presentation.Container.Event.Transaction.Argument;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<ManageTransactionViewModel, IManageTransactionViewModel>))]
    public class ManageTransactionViewModel : ContainerViewModel, IManageTransactionViewModel
    {
        /// <summary>
        /// Created from the factory on first use, and passed to every tree item built in
        /// OnNavigatedTo so they all share it.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;
        protected ITransactionController TransactionController
        {
            get
            {
                return _transactionController.Value;
            }
        }

        /// <summary>
        /// Prefix that marks DIS operation names; GetOperationName strips it before looking up the
        /// display text.
        /// </summary>
        private const string DisMessagePrefix = "Dis";

        #region " Constructors "

        public ManageTransactionViewModel(Func<ITransactionController> transactionControllerFactory)
            : base(typeof(ManageTransactionViewModel).Name)
        {
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            this.PendingTransactions = new ObservableCollection<TransactionTreeItemViewModel<ScheduledTransactionSearchResultDataContract>>();
            this.CancelCommand = new DelegateCommand(Cancel);
            // CanDelete is only queried again when RaiseCanExecuteChanged is called, by item check
            // events or by clearing the list.
            this.DeleteCommand = new DelegateCommand(Delete, CanDelete);
        }
        #endregion

        #region " Commands "
        public DelegateCommand CancelCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        #endregion

        #region " Events "
        private void Cancel()
        {
            Raise(new BaseTransactionViewModelEvent.ManageTransactionEvent(this, new ManageTransactionArgument { IsOpen = false }));
        }

        protected bool CanDelete()
        {
            // Enabled as soon as any top-level item reports checked items.
            return this.PendingTransactions.Any(trx => trx.HasCheckedItems);
        }

        protected void Delete()
        {
            // Flattens every tree item into its detail items and keeps those whose nullable
            // IsChecked is true; GetValueOrDefault turns null into unchecked.
            var transactionItems = this.PendingTransactions.SelectMany(transactionTreeItem => transactionTreeItem.TransactionDetailTreeItems, (transactionTreeItem, transactionDetailTreeItem) => new { transactionTreeItem, transactionDetailTreeItem })
                .Where(a => a.transactionDetailTreeItem.IsChecked.GetValueOrDefault()).Select(a => a.transactionDetailTreeItem.Transaction)
                .ToList();

            // The delete request goes out before any history is built, and it is sent even when
            // the list is empty; the history block below then adds nothing.
            this.TransactionController.DeleteTransactions(transactionItems.Select(t => t.ToDataContractBase()).ToList());

            //Create EventHistory
            if (transactionItems != null && transactionItems.Any())
            {
                var eventHistItems = new List<EventsHistoryDataContract>();
                foreach (var transactionItem in transactionItems)
                {
                    // Records the active user and the responsible pharmacist when the context
                    // provides them, and falls back to Guid.Empty and empty strings otherwise. An
                    // empty prescription identifier is stored as null.
                    eventHistItems.Add(new EventsHistoryDataContract
                    {
                        EventType = EventType.DeleteDisScheduledTransaction,
                        UserUniqueId = (this.ViewModelFactory.ApplicationContext != null && this.ViewModelFactory.ApplicationContext.ActiveUser != null) ? this.ViewModelFactory.ApplicationContext.ActiveUser.UserUid : Guid.Empty,
                        UserName = (this.ViewModelFactory.ApplicationContext != null && this.ViewModelFactory.ApplicationContext.ActiveUser != null) ? this.ViewModelFactory.ApplicationContext.ActiveUser.UserName : string.Empty,
                        SupervisorUniqueId = (this.ViewModelFactory.ApplicationContext != null && this.ViewModelFactory.ApplicationContext.PharmacystResponsible != null) ? this.ViewModelFactory.ApplicationContext.PharmacystResponsible.UserUniqueId : Guid.Empty,
                        SupervisorName = (this.ViewModelFactory.ApplicationContext != null && this.ViewModelFactory.ApplicationContext.PharmacystResponsible != null) ? this.ViewModelFactory.ApplicationContext.PharmacystResponsible.UserFullName : string.Empty,
                        PatientUniqueId = transactionItem.PatientUniqueId,
                        PrescriptionUniqueId = (transactionItem.PrescriptionIdentifier == Guid.Empty ? (Guid?)null : transactionItem.PrescriptionIdentifier),
                        ReferenceType = ReferenceType.DisScheduledTransaction,
                        ReferenceDescription = transactionItem.TargetDescription,
                        ReferenceUniqueId = transactionItem.TargetUniqueId,
                        EventsHistoryDetails = new EventsHistoryDetailDataContract[]{
                            new EventsHistoryDetailDataContract{ LabelType = LabelType.DisScheduledTransaction, OriginalValue = GetOperationName(transactionItem.Operation)}
                        }
                    });
                }
                // All records go to the controller in one batch call instead of one call per item.
                this.TransactionController.EventHistoryCreateBatch(eventHistItems.ToArray());
            }

            // RefreshList tells the receiver to reload the pending list after the deletion.
            Raise(new BaseTransactionViewModelEvent.ManageTransactionEvent(this, new ManageTransactionArgument { IsOpen = false, RefreshList = true }));
        }

        private StringDataContract GetOperationName(TransactionOperation operation)
        {
            // Uses the enum member's name: a name "DisX" becomes "X" for GenerateGlobalString, and
            // a name without the prefix gives an empty string.
            var opName = operation.ToString();
            if (!opName.StartsWith(DisMessagePrefix))
            {
                return new StringDataContract(string.Empty);
            }
            return DisResponseUtil.GenerateGlobalString(opName.Substring(DisMessagePrefix.Length, opName.Length - DisMessagePrefix.Length));
        }

        private void OnItemCheckStateChanged(object sender, EventArgs e)
        {
            DeleteCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region " Properties "
        public ObservableCollection<TransactionTreeItemViewModel<ScheduledTransactionSearchResultDataContract>> PendingTransactions { get; private set; }
        #endregion

        #region " Methods "

        /// <summary>
        /// Raises notifications so both the bound list and the Delete button's enabled state
        /// update.
        /// </summary>
        private void ClearPendingTransactions()
        {
            this.PendingTransactions.Clear();
            RaisePropertyChanged(() => this.PendingTransactions);
            this.DeleteCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region " Navigational "
        /// <summary>
        /// This instance only accepts New navigation requests; every other request type is
        /// rejected.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType,
                                         ViewParameterCollection parameterCollection)
        {
            if (requestType == NavigationRequestType.New)
            {
                return true;
            }
            return false;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType,
                                                    ViewParameterCollection parameterCollection)
        {
            if (requestType == NavigationRequestType.New)
            {
                // Cleared before the parameter check, so a request without the key leaves an empty
                // list and returns a failed result.
                this.ClearPendingTransactions();

                if (!parameterCollection.ContainsKey("TransactionSearchResults"))
                    return new NavigationResult(false, null);

                // A value of another type becomes null through the as cast, which leaves the list
                // empty while navigation still reports success.
                var squeduleTransactions = parameterCollection["TransactionSearchResults"] as List<ScheduledTransactionSearchResultDataContract>;
                if (squeduleTransactions != null)
                {
                    foreach (var spt in squeduleTransactions)
                    {
                        // Each item is resolved from the container with its own data contract and
                        // the shared controller injected as overrides.
                        var tranItemViewModel = this.ViewModelFactory.ViewModelContainer.Resolve<PrescriptionTransactionTreeItemViewModel>(new DependencyOverride<ScheduledTransactionSearchResultDataContract>(spt), new DependencyOverride<ITransactionController>(TransactionController));
                        // Links each item's check changes to the Delete command's enabled state.
                        tranItemViewModel.ItemChecked += this.OnItemCheckStateChanged;
                        tranItemViewModel.IsExpanded = true;
                        this.PendingTransactions.Add(tranItemViewModel);
                    }
                }

                // Raised once after all items are added, not for each addition.
                RaisePropertyChanged(() => this.PendingTransactions);
                return new NavigationResult(true, null);
            }
            return new NavigationResult(false, null);
        }
        #endregion
    }
}
