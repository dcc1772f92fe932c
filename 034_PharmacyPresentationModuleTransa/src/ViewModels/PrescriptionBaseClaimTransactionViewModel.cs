using System;
using System.Collections.Generic;
using System.Globalization;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface.Group;
using Infrastructure.Workflow.Client.Interface.Transaction;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Pending prescription transactions of a claim section (claims and failed claims); the
    /// section and the category to load are given by the subclass.
    /// </summary>
    public abstract class PrescriptionBaseClaimTransactionViewModel : PrescriptionTransactionViewModel
    {
        #region Fields

        private readonly TransactionCategory _transactionCategory;

        #endregion

        #region Constructor

        /// <summary>
        /// The patient controller, insurance data handler and waive-and-discount helper are taken as
        /// the subclasses pass them; the pending list itself only needs the transaction controller.
        /// </summary>
        protected PrescriptionBaseClaimTransactionViewModel(
            string name,
            Func<ITransactionController> transactionControllerFactory,
            TransactionSection transactionSection,
            TransactionCategory transactionCategory,
            Func<IWorkflowClientController> workflowClientController,
            Func<IPatientController> patientController,
            IGroupBatchTransactionWorkflowProxy groupBatchTransactionWorkflowProxy,
            Func<IInsuranceDataHandler> insuranceDataHandlerFunc,
            Func<IWaiveAndDiscountHelper> waiveAndDiscountHelperFunc,
            IConsultTransactionGroupWorkflowProxy consultTransactionGroupWorkflowProxy)
            : base(name, transactionControllerFactory, transactionSection, groupBatchTransactionWorkflowProxy, workflowClientController, consultTransactionGroupWorkflowProxy)
        {
            _transactionCategory = transactionCategory;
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

        #region LoadPendingTransactions

        public override void LoadPendingTransactions()
        {
            base.LoadPendingTransactions();
            TransactionController.LoadPendingTransactionsAsync(_transactionCategory, LoadPendingTransactionsCallback);
        }

        #endregion

        #region SubWorkflowType

        /// <summary>
        /// Each claim of a group batch runs as a transaction workflow.
        /// </summary>
        protected override WorkflowType SubWorkflowType
        {
            get { return WorkflowType.Transaction; }
        }

        #endregion
    }
}
