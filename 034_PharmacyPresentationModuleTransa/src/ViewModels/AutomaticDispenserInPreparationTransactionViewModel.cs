/*
 * Specializes the automatic dispenser transaction list to outputs that are in preparation or still
 * to prepare. A load builds a paged read request from the paging fields, the grouping option and
 * the selected patient, empties the tree and refreshes command states, then asks the transaction
 * controller, whose callback fills the tree. Sending compliance packs hands the selected output
 * ids to the send-to-dispenser workflow proxy. The workflow start and end overrides set and clear
 * CurrentMasterWorkflow, and while it is set the view is disabled and further sends are blocked.
 * Subscribe and Unsubscribe keep Visible up to date, and Visible decides whether a starting
 * workflow becomes the application's active workflow context.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.Enum;
using static Pharmacy.Presentation.Module.Transaction.PrismEvents.AutomaticDispenserTransactionViewModelEvent;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Infrastructure.Workflow.Client;
using Pharmacy.DataContract.Dispenser;
using Infrastructure.Workflow.Client.Interface.Dispenser;
using Infrastructure.DataContract.Converter;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<AutomaticDispenserInPreparationTransactionViewModel, IAutomaticDispenserInPreparationTransactionViewModel>))]
    public class AutomaticDispenserInPreparationTransactionViewModel : AutomaticDispenserTransactionViewModel, IAutomaticDispenserInPreparationTransactionViewModel
    {
        private readonly ISendToDispenserWorkflowProxy _sendToDispenserWorkflowProxy;

        public AutomaticDispenserInPreparationTransactionViewModel(
            Func<ITransactionController> transactionControllerFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            ISendToDispenserWorkflowProxy sendToDispenserWorkflowProxy,
            Func<IPatientModuleController> patientModuleControllerFactory,
            Func<ICompliancePackOutputHelper> compliancePackOutputHelper)
            : base(
            transactionControllerFactory,
            workflowClientControllerFactory,
            patientModuleControllerFactory,
            compliancePackOutputHelper,
            typeof (AutomaticDispenserInPreparationTransactionViewModel).Name)
        {
            _sendToDispenserWorkflowProxy = sendToDispenserWorkflowProxy;
        }

        /// <summary>
        /// Non-null from OnTransactionWorkflowStart until OnTransactionWorkflowEnd receives a
        /// matching instance id, and IsEnabled, IsSendingToDispenser and CanSendToDispenser are all
        /// derived from it.
        /// </summary>
        public  IWorkflowDataContext CurrentMasterWorkflow { get; private set; }

        public override bool IsEnabled
        {
            // The view is enabled only when no master workflow is running and no execution is in
            // progress.
            get { return CurrentMasterWorkflow == null && !IsExecuting; }
        }

        public override bool IsSendingToDispenser
        {
            get { return CurrentMasterWorkflow != null; }
        }

        public override bool CanSendToDispenser
        {
            get { return CurrentMasterWorkflow == null; }
        }

        protected override OutputStatus[] DisplayedStatuses
        {
            get
            {
                // Only outputs with these two statuses are listed by this view.
                return new[] {OutputStatus.IN_PREPARATION, OutputStatus.TO_PREPARE};
            }
        }
        protected override void LoadAutomaticDispensersTransactions(bool append, string groupingSelection = null)
        {
            // The patient name and birth date filters are filled only when a patient is selected
            // and are null otherwise, so an unselected patient does not narrow the read.
            var automaticDispenserTransaction = new ReadDispenserOutputsDataContract
            {
                Paging = new PagingDataContract {Start = _pagingStart, Size = _pagingMaxSize},
                GroupPaging = new PagingDataContract {Start = _groupPagingStart, Size = _groupPagingCurrentSize},
                IsProcessingTransactions = false,
                AutomaticDispensersTransactionsGroupingType = (int)CurrentGroupingOption,
                PatientLastName = SelectedPatient != null ? SelectedPatient.PatientLastName : null,
                PatientFirstName = SelectedPatient != null ? SelectedPatient.PatientFirstName : null,
                BirthDate = SelectedPatient != null ? SelectedPatient.BirthDate : null
            };
            
            // Replacing the collection before the request is sent empties the tree at once, and
            // the binding and can-execute refreshes that follow let commands react to the now
            // empty selection while the load runs.
            TransactionTreeItemViewModelCollection = new ObservableConcurrentCollection<AutomaticDispenserTransactionTreeItemViewModel>();
            RefreshBindings();
            SendCompliancePackCommand.RaiseCanExecuteChanged();
            ConfirmReceptionCommand.RaiseCanExecuteChanged();
            Raise(new RefreshDeleteCommandCanExecuteEvent(this));
            // The append flag and groupingSelection are passed unchanged to the callback together
            // with the controller's result.
            TransactionController.GetAutomaticDispensersTransactions(automaticDispenserTransaction, r => LoadAutomaticDispensersTransactionsCallback(r, append, groupingSelection));
        }
        
        protected override void SendCompliancePackCommandExecute()
        {
            var selectedUniqueIds = GetSelectedOutputUniqueIds();

            // With nothing selected the method returns early, so no send request reaches the
            // workflow proxy.
            if (!selectedUniqueIds.Any())
            {
                return;
            }
            _sendToDispenserWorkflowProxy.SendToPackagingDispenser(new SendToDispenserDataContract
            {
                Outputs = selectedUniqueIds
            });
        }

        public override  ObservableConcurrentCollection<EnumViewModel<AutomaticDispensersTransactionsGroupingType>> TransactionsGroupingTypes
        {
            get
            {
                // A new collection is built on each get: every grouping value with its resource
                // text, sorted by that text, except the two work-order groupings.
                return new ObservableConcurrentCollection<EnumViewModel<AutomaticDispensersTransactionsGroupingType>>((EnumViewModel<AutomaticDispensersTransactionsGroupingType>.GetItems(new EnumResourceConverter<AutomaticDispensersTransactionsGroupingType>()).OrderBy(g => g.Text).Where(g => g.Value != AutomaticDispensersTransactionsGroupingType.WorkorderNumber && g.Value != AutomaticDispensersTransactionsGroupingType.WorkorderStatus)));
            }
        }

        protected override bool OnTransactionWorkflowEnd(Guid workflowInstanceId)
        {
            // The end of any other workflow, or an end arriving when none is tracked, is ignored
            // and reported as false.
            if (CurrentMasterWorkflow == null || workflowInstanceId != CurrentMasterWorkflow.InstanceId)
                return false;

            // Clearing the workflow first means the notifications below see the re-enabled state.
            CurrentMasterWorkflow = null;
            RaisePropertyChanged(() => IsEnabled);
            RaisePropertyChanged(() => CanSendToDispenser);
            RaisePropertyChanged(() => IsSendingToDispenser);
            Raise(new RefreshDeleteCommandCanExecuteEvent(this));
            SendCompliancePackCommand.RaiseCanExecuteChanged();
            ConfirmReceptionCommand.RaiseCanExecuteChanged();

            return true;
        }
        /// <summary>
        /// Re-raises every notification that depends on CurrentMasterWorkflow or IsExecuting, so
        /// the bindings and commands re-read the current state.
        /// </summary>
        protected override void RefreshIsEnable()
        {
            RaisePropertyChanged(() => IsEnabled);
            RaisePropertyChanged(() => CanSendToDispenser);
            RaisePropertyChanged(() => IsSendingToDispenser);
            Raise(new RefreshDeleteCommandCanExecuteEvent(this));
            SendCompliancePackCommand.RaiseCanExecuteChanged();
            ConfirmReceptionCommand.RaiseCanExecuteChanged();
        }

        protected override void OnTransactionWorkflowStart(IWorkflowDataContext currentMasterWorkflow)
        {
            // Only a visible view makes the started workflow the application's active workflow
            // context.
            if (Visible)
            {
                ViewModelFactory.ApplicationContext.SetActiveWorkflowContext(new ActiveWorkflowParameters(currentMasterWorkflow));
            }
            // The workflow is stored before RefreshIsEnable, so bindings observe the disabled,
            // sending state.
            CurrentMasterWorkflow = currentMasterWorkflow;
            RefreshIsEnable();
        }

        public override void Subscribe()
        {
            // Visible stays true from Subscribe until Unsubscribe, which gates
            // OnTransactionWorkflowStart.
            Visible = true;
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            Visible = false;
            base.Unsubscribe();
        }
    }
}
