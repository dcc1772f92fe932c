/*
 * Drives the pending-transaction list for the DIS section. It loads DIS-category scheduled
 * transactions through the transaction controller and marks each one as disabled or gives it a
 * title message before passing it to the base class. It also decides which rows can be selected
 * and whether the checked rows can be executed. Selection rules skip rows that are disabled or not
 * linked to DIS. Execution also needs an active user who may act, no checked row that is unlinked
 * or deceased, a DIS system not configured offline, and no pending workflow. A lazily built
 * confirmation view model reports its close event back here, and the Continue button runs the
 * pending transactions.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.EventsHistory.Enum;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface.Group;
using Infrastructure.Workflow.Client.Interface.Transaction;
using Microsoft.Practices.ObjectBuilder2;
using Unity;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Transaction;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<DisTransactionViewModel, IDisTransactionViewModel>))]
    public class DisTransactionViewModel : PrescriptionTransactionViewModel, IDisTransactionViewModel
    {
        /// <summary>
        /// Built on the first read of DisTransactionConfirmation; its IsValueCreated flag also
        /// guards the one-time subscription to the close event.
        /// </summary>
        private readonly Lazy<IDisTransactionConfirmationViewModel> _disTransactionConfirmation;

        #region " Constructors "
        public DisTransactionViewModel(Func<ITransactionController> transactionControllerFactory, IGroupBatchTransactionWorkflowProxy groupBatchTransactionWorkflowProxy, Func<IWorkflowClientController> workflowClientController, IConsultTransactionGroupWorkflowProxy consultTransactionGroupWorkflowProxy)
            : base(typeof(DisTransactionViewModel).Name, transactionControllerFactory, TransactionSection.DIS, groupBatchTransactionWorkflowProxy, workflowClientController, consultTransactionGroupWorkflowProxy)
        {
            // Only the lazy wrapper is stored here, so the confirmation view model is not created
            // until the property is read.
            _disTransactionConfirmation = GetViewModelFactory<IDisTransactionConfirmationViewModel>();
        }

        public IDisTransactionConfirmationViewModel DisTransactionConfirmation
        {
            get
            {
                // Checked before touching Value, because reading Value creates the instance;
                // without this guard every later read would add another subscription and the
                // handler would fire several times.
                if (_disTransactionConfirmation.IsValueCreated == false)
                {
                    // Subscribe to the events
                    Subscribe<DisTransactionConfirmationCloseEvent>(_disTransactionConfirmation.Value, OnDisTransactionConfirmationEvent);
                }

                return _disTransactionConfirmation.Value;
            }
        }

        #endregion

        #region " SelectAll "

        public override bool SelectAllEnabled
        {
            // Select-all is offered only when at least one row could really be checked, meaning it
            // is neither disabled nor unlinked from DIS.
            get { return PendingTransactions.Any(trx => !trx.IsDisabled && !trx.IsNotLinkedToDis); }
        }

        public override bool SelectAllChecked
        {
            get
            {
                // The All clause treats disabled or unlinked rows as satisfied, so only selectable
                // rows must be checked. The Any clause keeps the result false when nothing is
                // selectable: for rows {disabled, unlinked}, All alone would be true, but Any is
                // false.
                return PendingTransactions.Any(trx => !trx.IsDisabled && !trx.IsNotLinkedToDis) &&
                       PendingTransactions.All(trx => trx.IsDisabled || trx.IsNotLinkedToDis || trx.Checked);
            }
            set
            {
                // Unchecking clears every row, including disabled or unlinked ones, while checking
                // skips those rows, so select-all never selects them.
                PendingTransactions.ForEach(trx =>
                                                {
                                                    // Is disabled items can't be checked
                                                    if (value && (trx.IsDisabled || trx.IsNotLinkedToDis))
                                                        return;

                                                    trx.Checked = value;
                                                });
            }
        }

        #endregion

        #region DisTransaction Events

        /// <summary>
        /// Event for TransactionConfirmation close button press
        /// </summary>
        /// <param name="eventData"></param>
        private void OnDisTransactionConfirmationEvent(DisTransactionConfirmationCloseEvent eventData)
        {
            // Only Continue runs the checked transactions; the dialog flag below is reset
            // whichever button closed it.
            if (eventData.Argument.ButtonSelected == ButtonSelection.Continue)
            {
                this.ExecutePendingTransactions();
            }
            this.ShowDifferentUserConfirmation = false;
        }

        #endregion

        #region " DisplayText "
        /// <summary>
        /// Built from a culture-specific resource string and the total count, so it needs an
        /// explicit change notification when the language changes.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                return
                    string.Format(Resources.DisTransactionViewModel.PendingTransactions,
                                  this.TotalTransactions);
            }
        }
        #endregion

        #region " OnLanguageChange "
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // DisplayText is computed, so bindings must be told to read it again after the base
            // has switched culture.
            RaisePropertyChanged(() => this.DisplayText);
        }
        #endregion

        #region " OnDisTransactionOpenConsultPatientEvent "

        protected override void OnDisTransactionOpenConsultPatientEvent(DisTransactionOpenConsultPatientEvent obj)
        {
            // Hands the event argument straight to the controller, which opens the patient
            // consultation.
            TransactionController.StartOpenConsultPatient(obj.Argument);
        }

        #endregion

        #region " LoadPendingTransactions "

        public override void LoadPendingTransactions()
        {
            // The base runs first, and then the DIS-category load starts asynchronously; its
            // results arrive in LoadPendingTransactionsCallback.
            base.LoadPendingTransactions();
            //Load Transactions For Dis
            this.TransactionController.LoadPendingTransactionsAsync(TransactionCategory.DIS, LoadPendingTransactionsCallback);
        }

        public override void LoadPendingTransactionsCallback(System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Transaction.ScheduledTransactionSearchResultDataContract> transactions)
        {
            // Reuses the sequence when it is already an array, so it is enumerated once and the
            // changes below apply to the same objects that reach the base.
            var tran = transactions as Pharmacy.DataContract.Transaction.ScheduledTransactionSearchResultDataContract[] ?? transactions.ToArray();
            tran.ForEach(i =>
            {
                //Include deleted service items
                i.IncludeDeletedServiceDetail = true;
                // A row is disabled while its patient's consultation is open in the controller; a
                // row with no patient summary stays enabled.
                i.IsDisabled = i.PatientSummary != null && TransactionController.IsConsultPatientOpenned(i.PatientSummary.UniqueId);
                // Message priority is deceased first, then "must be closed" for a patient linked
                // to DIS, otherwise "must be linked". For example, a deceased patient who is
                // linked to DIS still gets the deceased message.
                i.ExtraTitleMessage = i.PatientSummary != null && i.PatientSummary.Status != null && i.PatientSummary.Status.State == Pharmacy.DataContract.Common.TypeState.Deceased
                                          ? Resources.TransactionDetailTreeItemViewModel.DeceasedPatient
                                          : i.IsPatientLinkedToDis
                                                ? Resources.TransactionDetailTreeItemViewModel.PatientMustBeClosed
                                                : Resources.TransactionDetailTreeItemViewModel.PatientMustBeLinked;
            });
            // The base receives the annotated array, not the original sequence.
            base.LoadPendingTransactionsCallback(tran);
        }
        #endregion



        #region " DetailsSelectedTabIndex "

        /// <summary>
        /// Set to 1 or 0 by ApplyProgressStateVisibility.
        /// </summary>
        private int _detailsSelectedTabIndex;

        /// <summary>
        /// Changes the tabs forcing the user to see
        /// the appropiate content for the transaction.
        /// </summary>
        public int DetailsSelectedTabIndex
        {
            get
            {
                return _detailsSelectedTabIndex;
            }
            set
            {
                _detailsSelectedTabIndex = value;
                RaisePropertyChanged(() => this.DetailsSelectedTabIndex);
            }
        }

        #endregion
        #region " ShowDifferentUserConfirmation "

        private bool _showDifferentUserConfirmation;

        public bool ShowDifferentUserConfirmation
        {
            get
            {
                return _showDifferentUserConfirmation;
            }
            set
            {
                _showDifferentUserConfirmation = value;
                RaisePropertyChanged(() => this.ShowDifferentUserConfirmation);
            }
        }

        #endregion
        #region " CanExecutePendingTransactions "

        protected override bool CanExecutePendingTransactions()
        {
            // Recomputed on every can-execute evaluation, before any of the early exits below.
            ShowDifferentUserConfirmation = this.CheckForRequiresConfirmation();
            if (ActiveUserCanTakeAction)
            {
                if (PendingTransactions.Any(trx => trx.Checked))
                {
                    // A single checked row that is unlinked or deceased blocks the whole batch,
                    // not just that row. For example, three checked rows with one deceased gives
                    // false. The DIS offline setting blocks execution in the same way.
                    if (!PendingTransactions.Any(t => t.Checked && (t.IsNotLinkedToDis || t.IsDeceased)) &&
                        !this.ViewModelFactory.ApplicationContext.GetConfiguration<Boolean>(ConfigurationProperty.DisSystemOffline))
                    {
                        // Once every other condition holds, the result depends only on whether a
                        // workflow is still pending.
                        return !IsPendingWorkflow;
                    }
                }
            }
            return false;
        }
        #endregion

        #region private bool CheckForRequiresConfirmation()
        private bool CheckForRequiresConfirmation()
        {
            return false;
        }
        #endregion

        #region " ManageVisible "
        public bool ManageVisible
        {
            get
            {
                // Read from configuration on each get, with no change notification.
                return this.ViewModelFactory.ApplicationContext.GetConfiguration<Boolean>(ConfigurationProperty.DisEnablePendingTransactionDelete);
            }
        }
        #endregion

        #region " ApplyProgressStateVisibility "

        protected override void ApplyProgressStateVisibility()
        {
            // The base settles its visibility first; then the second tab is shown while a group
            // batch refill runs, and the first tab otherwise.
            base.ApplyProgressStateVisibility();
            if (this.IsExecutingGoupBatchRefill)
            {
                DetailsSelectedTabIndex = 1;
            }
            else
            {
                DetailsSelectedTabIndex = 0;
            }
        }
        #endregion

        #region " SubWorkflowType "

        /// <summary>
        /// Ties the base's group workflow to the DIS activity group, alongside the DIS category
        /// below.
        /// </summary>
        protected override Infrastructure.DataContract.Workflow.WorkflowType SubWorkflowType
        {
            get
            {
                return Infrastructure.DataContract.Workflow.WorkflowType.WorkflowActivityDisGroup;
            }
        }
        #endregion
        #region " SubTransactionCategory "

        protected override TransactionCategory SubTransactionCategory
        {
            get
            {
                return TransactionCategory.DIS;
            }
        }
        #endregion
    }
}
