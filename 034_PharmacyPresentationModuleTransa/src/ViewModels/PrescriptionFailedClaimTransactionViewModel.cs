/*
 * Configures the same prescription claim transaction base for failed claims instead of ordinary
 * ones. The constructor supplies this type's name, keeps the Claim section, and passes the
 * FailedClaim category. It forwards the injected controller, patient, insurance and
 * waive-and-discount factories and both workflow proxies untouched. SubTransactionCategory repeats
 * FailedClaim, so the section groups this view with ordinary claims while the category separates
 * their contents.
 */
using System;
using System.ComponentModel;
using Infrastructure.Workflow.Client.Interface.Group;
using Infrastructure.Workflow.Client.Interface.Transaction;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Pairs this concrete class with IPrescriptionFailedClaimTransactionViewModel through
    /// ViewModelConverter, matching the pattern used by the ordinary claim view model.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionFailedClaimTransactionViewModel, IPrescriptionFailedClaimTransactionViewModel>))]
    public class PrescriptionFailedClaimTransactionViewModel : PrescriptionBaseClaimTransactionViewModel, IPrescriptionFailedClaimTransactionViewModel
    {
        /// <summary>
        /// Differs from the ordinary claim constructor only in the type name and the FailedClaim
        /// category it hands to the base.
        /// </summary>
        public PrescriptionFailedClaimTransactionViewModel(
            Func<ITransactionController> transactionControllerFactory,
            Func<IWorkflowClientController> workflowClientController,
            Func<IPatientController> patientController,
            IGroupBatchTransactionWorkflowProxy groupBatchTransactionWorkflowProxy,
            Func<IInsuranceDataHandler> insuranceDataHandlerFunc,
            Func<IWaiveAndDiscountHelper> waiveAndDiscountHelperFunc,
            IConsultTransactionGroupWorkflowProxy consultTransactionGroupWorkflowProxy)
            : base(
                typeof(PrescriptionFailedClaimTransactionViewModel).Name,
                transactionControllerFactory,
                TransactionSection.Claim,
                TransactionCategory.FailedClaim,
                workflowClientController,
                patientController,
                groupBatchTransactionWorkflowProxy,
                insuranceDataHandlerFunc,
                waiveAndDiscountHelperFunc,
                consultTransactionGroupWorkflowProxy)
        {
        }

        /// <summary>
        /// Kept in step with the FailedClaim value given to the base constructor so that both
        /// places name the same category.
        /// </summary>
        protected override TransactionCategory SubTransactionCategory
        {
            get { return TransactionCategory.FailedClaim; }
        }
    }
}
