/*
 * Shows compliance-pack outputs that are already with a dispenser (transferring, in progress or
 * received) and lets the user mark selected ones as received. Loading clears the tree, refreshes
 * bindings and commands, then asks the transaction controller for one page of processing
 * transactions filtered by the selected patient. Confirming reception goes straight to the status
 * update when every selected output is received; otherwise it opens a confirmation popup. The
 * popup's Yes comes back as a PublishConfirmationEvent that this view model subscribes to, and
 * that path runs the same update. The shared IsExecuting flag disables the view while the update
 * is in flight.
 */
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.Enum;
using static Pharmacy.Presentation.Module.Transaction.PrismEvents.AutomaticDispenserTransactionViewModelEvent;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<AutomaticDispenserProcessedTransactionViewModel, IAutomaticDispenserProcessedTransactionViewModel>))]
    public class AutomaticDispenserProcessedTransactionViewModel : AutomaticDispenserTransactionViewModel, IAutomaticDispenserProcessedTransactionViewModel
    {
        /// <summary>
        /// The base class receives this type's name as its final argument; the subscription keeps
        /// confirmations from the reception popup flowing to
        /// OnPublishConfirmReceptionForInProgressCompliancePacks.
        /// </summary>
        public AutomaticDispenserProcessedTransactionViewModel(Func<ITransactionController> transactionControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPatientModuleController> patientModuleControllerFactory, Func<ICompliancePackOutputHelper> compliancePackOutputHelper)
            : base(transactionControllerFactory, workflowClientControllerFactory, patientModuleControllerFactory, compliancePackOutputHelper, typeof(AutomaticDispenserProcessedTransactionViewModel).Name)
        {
            EventManager.Subscribe<PublishConfirmationEvent>(OnPublishConfirmReceptionForInProgressCompliancePacks);
        }

        /// <summary>
        /// Disabled only while a status update is running; UpdateStatus sets and clears
        /// IsExecuting.
        /// </summary>
        public override bool IsEnabled
        {
            get { return !IsExecuting; }
        }

        /// <summary>
        /// Outputs on this screen have already been sent, so sending is never offered here.
        /// </summary>
        public override bool CanSendToDispenser
        {
            get { return false; }
        }

        public override bool IsSendingToDispenser
        {
            get { return false; }
        }

        /// <summary>
        /// The three statuses that make up this screen: outputs still on their way to the
        /// dispenser, being prepared, or back and awaiting delivery.
        /// </summary>
        protected override OutputStatus[] DisplayedStatuses
        {
            get 
            {
                return new OutputStatus[]
                {
                     OutputStatus.Transferring,
                     OutputStatus.InProgressInDispenser,
                     OutputStatus.Received
                };
            }
        }

        /// <summary>
        /// Builds the search from the current paging, group paging, grouping option and patient
        /// filter; with no patient selected all three name and birth-date filters stay null.
        /// </summary>
        protected override void LoadAutomaticDispensersTransactions(bool append, string groupingSelection = null)
        {
            ReadDispenserOutputsDataContract searchDataContract = new ReadDispenserOutputsDataContract
            {
                Paging = new Infrastructure.DataContract.Common.PagingDataContract
                {
                    Start = _pagingStart,
                    Size = _pagingMaxSize
                },
                GroupPaging = new Infrastructure.DataContract.Common.PagingDataContract
                {
                    Start = _groupPagingStart,
                    Size = _groupPagingCurrentSize
                },
                IsProcessingTransactions = true,
                AutomaticDispensersTransactionsGroupingType = (int)CurrentGroupingOption,
                PatientLastName = SelectedPatient == null ? null : SelectedPatient.PatientLastName,
                PatientFirstName = SelectedPatient == null ? null : SelectedPatient.PatientFirstName,
                BirthDate = SelectedPatient == null ? null : SelectedPatient.BirthDate,
            };

            // The tree is replaced with an empty collection before the asynchronous call, so the
            // bindings and can-execute states refreshed next reflect an empty selection until the
            // callback fills it.
            TransactionTreeItemViewModelCollection = new ObservableConcurrentCollection<AutomaticDispenserTransactionTreeItemViewModel>();
            RefreshBindings();
            SendCompliancePackCommand.RaiseCanExecuteChanged();
            ConfirmReceptionCommand.RaiseCanExecuteChanged();
            Raise(new RefreshDeleteCommandCanExecuteEvent(this));

            // The callback receives append and groupingSelection so it can decide whether to add
            // to the current rows and which group to select.
            TransactionController.GetAutomaticDispensersTransactions(
                searchDataContract, r => LoadAutomaticDispensersTransactionsCallback(r, append, groupingSelection));
        }

        protected override void ConfirmReceptionCommandExecute()
        {
            // With nothing selected there is nothing to confirm, so no popup is shown.
            List<OutputDataContract> selectedOutputs = GetSelectedOutputs(true);

            if (!selectedOutputs.Any())
            {
                return;
            }

            // If any selected output is not yet Received, the user must confirm first; the answer
            // arrives through the PublishConfirmationEvent subscription, which calls
            // UpdateStatus(true).
            if (selectedOutputs.Any(o => o.Status == OutputStatus.Transferring
                || o.Status == OutputStatus.InProgressInDispenser))
            {
                EventManager.Publish(
                        new ShowShellRibbonMenuSmartPopupEvent
                        {
                            Show = true,
                            SmartPopupType = ShellRibbonMenuSmartPopupType.AutomaticDispensersTransactionsConfirmReception
                        });
                return;
            }

            // Every selected output is already Received, so the update runs without asking.
            UpdateStatus(false);
        }

        /// <summary>
        /// A new collection is built on each read, with the grouping options ordered by their
        /// resource text.
        /// </summary>
        public override ObservableConcurrentCollection<Presentation.ViewModel.EnumViewModel<AutomaticDispensersTransactionsGroupingType>> TransactionsGroupingTypes
        {
            get
            {
                return new ObservableConcurrentCollection<Presentation.ViewModel.EnumViewModel<AutomaticDispensersTransactionsGroupingType>>(
                    Presentation.ViewModel.EnumViewModel<AutomaticDispensersTransactionsGroupingType>.GetItems(
                        new Infrastructure.DataContract.Converter.EnumResourceConverter<AutomaticDispensersTransactionsGroupingType>()).OrderBy(g => g.Text));
            }
        }

        /// <summary>
        /// Other confirmation types, such as DeleteCompliancePack, also arrive on this event and
        /// are ignored here.
        /// </summary>
        private void OnPublishConfirmReceptionForInProgressCompliancePacks(PublishConfirmationEvent e)
        {
            if (e == null || e.Type != ConfirmationType.ReceptionCompliancePack)
            {
                return;
            }
            UpdateStatus(true);
        }

        /// <summary>
        /// Marks the selected outputs as Done with detail Prepared in one controller call.
        /// </summary>
        private void UpdateStatus(bool confirmed)
        {
            List<OutputDataContract> selectedOutputs = GetSelectedOutputs(confirmed);

            if (selectedOutputs == null || !selectedOutputs.Any()) 
                return;

            IsExecuting = true;
            // Output numbers are de-duplicated, so two selected rows carrying output 42 send 42
            // only once.
            TransactionController.UpdateOutputsStatusAndDetailStatus(new UpdateStatusOutputListAndDetailsDataContract()
            {
                OutputNumbers = selectedOutputs.Select(o => o.OutputNumber).Distinct().ToArray(),
                Status = OutputStatus.Done,
                DetailStatus = OutputDetailStatus.Prepared
            }, 
            (r) =>
            {
                // IsExecuting is cleared whatever the result r holds, which re-enables the view.
                IsExecuting = false;
            });
        }
    }
}
